/*
 * Drives the house window end to end through a loaded scene: the entry prompt, the section tabs,
 * item browsing with the 3D preview, and the use, dress and take-out actions on weapons, clothes
 * and garage cars. Each fact works through the singletons the scene provides. It reads the UI Text
 * fields to see what the screen would show. xUnit builds a new class instance for each fact, so
 * the constructor loads a new scene before every test.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HouseTests
{
    private readonly UIShopAndHouse ui;

    public HouseTests()
    {
        // This runs once per fact, because xUnit creates a fresh instance for each one.
        Scene.Load();
        ui = Scene.UI;
    }

    [Fact]
    public void EnteringABuildingAsksYesNoAndOpensItOnYes()
    {
        var calls = new List<string>();
        // The callback records whether the house window is already open at the moment it runs.
        // This pins down the order of the two steps.
        ControllerEnterToBuilding.I.EnterToInteractive(ObjectType.HOUSE, (int)HouseElementType.Weapons, () => calls.Add("callback, window open: " + ui.Window.activeSelf));
        var dialog = Scene.Dialog;
        Assert.True(dialog.Window.activeSelf);
        Assert.Equal(("DO YOU WANT TO GO INSIDE THE HOUSE?", "Yes", "No"), (dialog.Main.text, dialog.Accept.text, dialog.Cancel.text));
        Assert.Same(SpriteData.I.House, dialog.MainImage.sprite);

        // Cancelling must close the prompt without running the callback or opening the house.
        dialog.OnClickCancel();
        Assert.False(dialog.Window.activeSelf || ui.Window.activeSelf);
        Assert.Empty(calls);

        ControllerEnterToBuilding.I.EnterToInteractive(ObjectType.HOUSE, (int)HouseElementType.Weapons, () => calls.Add("callback, window open: " + ui.Window.activeSelf));
        dialog.OnClickAccept();
        // A single entry reading "False" shows that the callback ran once, and before the house
        // window opened.
        Assert.Equal(new[] { "callback, window open: False" }, calls);
        Assert.False(dialog.Window.activeSelf);
        Assert.True(ui.Window.activeSelf);
        Assert.Equal("Pistols | Rifles", ui.CategoriesText.text);

        ui.Active(false);
        // The garage is entered with the house window closed, and no prompt appears for it.
        ControllerEnterToBuilding.I.EnterToInteractive(ObjectType.GARAGE, 0, () => calls.Add("garage"));
        Assert.False(dialog.Window.activeSelf);
    }

    [Fact]
    public void ThePromptSpeaksRussian()
    {
        // The catalogues were built once, in English, by the constructor's scene.
        StaticData.RUL = true;
        try
        {
            // The scene is reloaded after the flag is set, so the prompt and the tabs are filled
            // again in Russian.
            Scene.Load();
            ControllerEnterToBuilding.I.EnterToInteractive(ObjectType.HOUSE, 0);
            Assert.Equal(("ВЫ ХОТИТЕ ЗАЙТИ В ДОМ?", "Да", "Нет"), (Scene.Dialog.Main.text, Scene.Dialog.Accept.text, Scene.Dialog.Cancel.text));
            Assert.Equal("Оружие", Scene.UI.HouseHead.Tabs[0].text);
        }
        finally
        {
            // The flag is static and outlives this test, so it is reset even when an assertion
            // fails.
            StaticData.RUL = false;
        }
    }

    [Fact]
    public void SectionsFallBackToTheFirstAvailableAndSwitchByTheirTabs()
    {
        var house = ControllerHouse.I;
        Assert.Equal(new[] { "Weapons", "Clothes", "Vehicles" }, System.Array.ConvertAll(ui.HouseHead.Tabs, t => t.text));
        // With the three tabs asserted above, ID 3 opens nothing and the window stays closed.
        house.ActiveByID(3);
        Assert.False(ui.Window.activeSelf);
        // No car is stored, so the vehicles fall back to the weapons, and their tab changes nothing.
        Assert.False(house.GetHouseElement(HouseElementType.Cars).IsAvailable);
        house.ActiveByID((int)HouseElementType.Cars);
        Assert.Equal("Pistols | Rifles", ui.CategoriesText.text);
        // Pressing the unavailable vehicles tab leaves the weapons on screen.
        ui.HouseHead.OnClickTab((int)HouseElementType.Cars);
        Assert.Equal("Pistols | Rifles", ui.CategoriesText.text);
        ui.HouseHead.OnClickTab((int)HouseElementType.Clothes);
        Assert.Equal("Hats | Jackets", ui.CategoriesText.text);
        Assert.Equal(HouseElementType.Clothes, house.GetHouseElement(HouseElementType.Clothes).GetHouseType());
    }

    [Fact]
    public void BrowsingShowsTheItemWithAFramedTurningPreview()
    {
        // Opening the weapons shows their first item: the Glock, with its stats as rounded
        // percentages and the Use status.
        ControllerHouse.I.ActiveByID((int)HouseElementType.Weapons);
        Assert.Equal(("Glock", "Damage 15%, Range 25%, Ammo's 57%", "Use"), (ui.NameText.text, ui.StatsText.text, ui.StatusText.text));
        // The preview image shows the texture that the preview camera renders into.
        Assert.Same(Scene.Camera.targetTexture, ui.Preview.texture);
        var model = Scene.PlaceModel.gameObject.GetComponentsInChildren<MeshRenderer>(false);
        // The preview holds exactly one active renderer, and it is moved to layer 8.
        Assert.Equal(8, Assert.Single(model).gameObject.layer);
        // A unit cube fills the 60° view at 0.87, and half its mean side pulls the camera back 0.5.
        Assert.Equal(-1.366f, Scene.Camera.transform.localPosition.z, 3);
        // The camera root is lifted to the model's height, so the camera looks at the model level.
        Assert.Equal(Scene.PlaceModel.position.y, Scene.CameraRoot.position.y);

        // A frame of one second turns the preview model.
        SceneManager.Update(1);
        Assert.NotEqual(0, Scene.PlaceModel.localRotation.y);
        ui.Active(false);
        var turned = Scene.PlaceModel.localRotation;
        SceneManager.Update(1);
        // Once the window is closed, further frames leave the rotation unchanged.
        Assert.Equal(turned, Scene.PlaceModel.localRotation);
    }

    [Fact]
    public void FramingFitsTheMergedBoundsAndCentresOnTheAverageCentre()
    {
        var model = new GameObject("model");
        model.AddComponent<MeshRenderer>();
        var part = new GameObject("part");
        part.AddComponent<MeshRenderer>();
        part.transform.SetParent(model.transform, false);
        part.transform.localPosition = new Vector3(1, 0, 0);
        // The model starts hidden, as catalogue preview models do.
        model.SetActive(false);

        CameraViewModel.I.Set(model);
        // Showing a model makes it active.
        Assert.True(model.activeSelf);
        // Sides 2, 1, 1: 1 / tan(30°) = 1.73, plus half the mean side, 0.67.
        Assert.Equal(-2.399f, Scene.Camera.transform.localPosition.z, 3);
        // The model's cube spans -0.5 to 0.5 in x and the part's cube spans 0.5 to 1.5. Their
        // centres, 0 and 1, average to 0.5, and the merged bounds are centred there too.
        Assert.Equal(Scene.PlaceModel.position.x + 0.5f, Scene.CameraRoot.position.x, 3);
        // The layer is also set on the child, not only on the root.
        Assert.Equal(8, part.layer);
    }

    [Fact]
    public void AWeaponReadsUsedWithItsAmmoWhileCarried()
    {
        // While the Glock is carried it reads Used, and its count shows its ammo figures.
        PlayerController.I.ControlWeapon.SetAvailableWeapon(WeaponsSubTypes.Glock);
        ControllerHouse.I.ActiveByID((int)HouseElementType.Weapons);
        Assert.Equal(("Used", "17/1003"), (ui.StatusText.text, ui.CountText.text));
        // The m4 is not carried, so it shows Use and an empty count.
        ui.OnClickItem((int)WeaponsKinds.Rifle, (int)WeaponsSubTypes.m4);
        Assert.Equal(("m4", "Use", ""), (ui.NameText.text, ui.StatusText.text, ui.CountText.text));
    }

    [Fact]
    public void AnOwnedClothIsPutOnAndTakenOff()
    {
        ControllerHouse.I.ActiveByID((int)HouseElementType.Clothes);
        // Only the Cap is listed under Hats, so it alone fills the items line.
        Assert.Equal(("Cap", "Cap", "Use"), (ui.ItemsText.text, ui.NameText.text, ui.StatusText.text));
        ui.OnClickItem((int)ClothesSubTypes.Jackets, (int)ClothKinds.Jacket);
        // The coat's stored value is -1: not owned, not listed.
        Assert.Equal("Jacket", ui.ItemsText.text);
        // Each action toggles the shown cloth between on and off. The status text and the cloth
        // controller follow each toggle.
        ui.OnClickAction();
        Assert.Equal("Used", ui.StatusText.text);
        Assert.True(ClothController.I.GetClothDressStatus(ClothKinds.Jacket));
        ui.OnClickAction();
        Assert.Equal("Use", ui.StatusText.text);
        Assert.False(ClothController.I.GetClothDressStatus(ClothKinds.Jacket));

        ClothController.I.SetInSlot(ClothKinds.Cap, true);
        ClothController.I.SetInSlot(ClothKinds.Hat, true);
        // Putting the Hat in after the Cap leaves the Cap off.
        Assert.False(ClothController.I.GetClothDressStatus(ClothKinds.Cap));
    }

    [Fact]
    public void AStoredCarShowsAndGetTakesItOutAndClosesTheHouse()
    {
        var sedan = Scene.Cars[0];
        GarageController.I.PackCar(sedan, 0);
        ControllerHouse.I.ActiveByID((int)HouseElementType.Cars);
        // With only the sedan stored, the garage opens on the Cars category with that car and the
        // Get action.
        Assert.Equal(("Cars", "Sedan", "Get"), (ui.CategoriesText.text, ui.NameText.text, ui.StatusText.text));
        var preview = Scene.PlaceModel.gameObject.GetComponentsInChildren<CarInfo>(false);
        Assert.Equal(CarsKinds.Sedan, Assert.Single(preview).Kind);
        // The preview is a separate copy of the stored car, not the car itself.
        Assert.NotSame(sedan, preview[0]);

        // Get takes the car out: its slot is emptied, the car is shown again, it becomes the
        // player's car, and the window closes.
        ui.OnClickAction();
        Assert.False(ui.Window.activeSelf);
        Assert.Null(GarageController.I.Slots[0]);
        Assert.True(sedan.gameObject.activeSelf);
        Assert.True(PlayerController.I.CarControl.IsPlayerCar(sedan));
        // With the only stored car gone, the vehicles section is no longer available.
        Assert.False(ControllerHouse.I.GetHouseElement(HouseElementType.Cars).IsAvailable);
    }

    [Fact]
    public void TheCarsStayAvailableWhileAnyCategoryHasACarAndASlotShowsItsNewCar()
    {
        GarageController.I.PackCar(Scene.Cars[0], 0);
        GarageController.I.PackCar(Scene.Cars[1], 1);
        ControllerHouse.I.ActiveByID((int)HouseElementType.Cars);
        // Taking out the first shown car still leaves the car in slot 1, so the section stays
        // available.
        ui.OnClickAction();
        Assert.True(ControllerHouse.I.GetHouseElement(HouseElementType.Cars).IsAvailable);

        // Slot 0 is reused for a third car, the Coupe.
        GarageController.I.PackCar(Scene.Cars[2], 0);
        ControllerHouse.I.ActiveByID((int)HouseElementType.Cars);
        // The reopened window shows that new car as the only item of its category.
        Assert.Equal(("Coupe", "Coupe"), (ui.ItemsText.text, ui.NameText.text));
    }

    [Fact]
    public void WeaponsDataKeepsOwnedWeaponsUniqueAndMakesOnlyOwnedOnesAvailable()
    {
        var weapons = PlayerController.I.ControlWeapon;
        var glock = weapons.CurrentWeapons[0];
        Assert.Equal(17, glock.CountAmmoInCage);
        // A second Glock does not grow the list, which stays at two. A new Shotgun makes it three.
        weapons.AddWeapon(new PropertiesWeapon { SubType = WeaponsSubTypes.Glock });
        Assert.Equal(2, weapons.CurrentWeapons.Count);
        weapons.AddWeapon(new PropertiesWeapon { SubType = WeaponsSubTypes.Shotgun, Type = WeaponsKinds.Shotgun });
        Assert.Equal(3, weapons.CurrentWeapons.Count);

        // Asking for the Sniper, which is not owned, adds nothing to the available list.
        weapons.SetAvailableWeapon(WeaponsSubTypes.Sniper);
        Assert.Empty(weapons.AvailableWeapons);
        weapons.SetAvailableWeapon(WeaponsSubTypes.Glock);
        // Asking for the Glock twice still leaves a single entry, and that entry is the same owned
        // object.
        weapons.SetAvailableWeapon(WeaponsSubTypes.Glock);
        Assert.Same(glock, Assert.Single(weapons.AvailableWeapons));
        Assert.True(weapons.CheckAvailableWeaponByKinds(WeaponsKinds.DefaultPistol));
        Assert.False(weapons.CheckAvailableWeaponByKinds(WeaponsKinds.Shotgun));

        var pw = glock;
        // For a weapon that is not available, the check returns false and leaves the ref argument
        // as it was.
        Assert.False(weapons.CheckAvailableWeapon(WeaponsSubTypes.m4, ref pw));
        Assert.Same(glock, pw);
    }
}
