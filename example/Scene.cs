/*
 * Builds, through SceneManager.LoadScene, the objects, inspector fields and player data that the
 * scripts read, and keeps references in public static fields for Program. Build goes in order:
 * player data, the manager components, the dialog, the player with its weapons and health, the
 * preview camera and model place, the shared house and shop window, the house, the weapon shop
 * with its categories, and then the three cars. The managers come before the shop, because the
 * shop's Init registers itself through ControllerEnterToBuilding.I. Child creates named child
 * objects and returns their component.
 */
using System.Collections.Generic;
using System.Reflection;
using OSM;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UserDialogMessage;

/// <summary>
/// The engine's part: the scene that the scripts expect, with the inspector fields set as the
/// editor would set them. Art is missing, so the sprites and the cars' meshes are blank.
/// </summary>
public static class Scene
{
    public static ControllerUserDialogMessage Dialog;
    public static UIShopAndHouse UI;
    public static ControllerShopWeapons Shop;
    public static List<ShopWeaponCategory> ShopCategories;
    public static GameObject Player;
    public static CarInfo[] Cars;
    public static Transform CameraRoot, PlaceModel;
    public static Camera Camera;

    public static void Load()
    {
        SceneManager.LoadScene(Build);
    }

    private static void Build()
    {
        LayerMask.LayerNames[8] = "GunsCamera";
        // A value above -1 means owned, so the cap and jacket are owned and the coat is not; the
        // hat gets no entry.
        StaticData.PD.Clothes[(int)ClothKinds.Cap] = 0;
        StaticData.PD.Clothes[(int)ClothKinds.Jacket] = 0;
        StaticData.PD.Clothes[(int)ClothKinds.Coat] = -1;

        var managers = new GameObject("Managers");
        managers.AddComponent<ControllerEnterToBuilding>();
        managers.AddComponent<GarageController>();
        managers.AddComponent<ClothController>();
        managers.AddComponent<OSMTimeController>();
        var sprites = managers.AddComponent<SpriteData>();
        sprites.House = new Sprite { name = "house icon" };
        // ShopType.Weapons is 0, so the weapon shop's icon is the first entry.
        sprites.Shops = new[] { new Sprite { name = "weapon shop icon" } };

        var dialog = new GameObject("Dialog");
        Dialog = dialog.AddComponent<ControllerUserDialogMessage>();
        Dialog.Window = Child<Transform>(dialog.transform, "Window").gameObject;
        // Starts hidden, so Step prints nothing for the dialog until something shows it.
        Dialog.Window.SetActive(false);
        Dialog.Main = Child<Text>(Dialog.Window.transform, "Main");
        Dialog.MainImage = Child<Image>(Dialog.Window.transform, "Icon");
        Dialog.Accept = Child<Text>(Dialog.Window.transform, "Accept");
        Dialog.Cancel = Child<Text>(Dialog.Window.transform, "Cancel");

        Player = new GameObject("Player") { tag = "Player" };
        var weapons = Player.AddComponent<WeaponsData>();
        // The player owns the Glock and the M4; AvailableWeapons starts empty.
        weapons.CurrentWeapons = new List<PropertiesWeapon>
        {
            new PropertiesWeapon { SubType = WeaponsSubTypes.Glock, Type = WeaponsKinds.DefaultPistol },
            new PropertiesWeapon { SubType = WeaponsSubTypes.m4, Type = WeaponsKinds.RifleM16 }
        };
        weapons.AvailableWeapons = new List<PropertiesWeapon>();
        Player.AddComponent<PlayerController>().ControlWeapon = weapons;
        // LifeControl is the same Healther that Program hits to kill the player.
        Player.AddComponent<Player>().LifeControl = Player.AddComponent<Healther>();

        // The preview camera under its pivot under its root, and the place the model stands on.
        CameraRoot = new GameObject("PreviewRoot").transform;
        // Root and PlaceModel both sit at y = -100.
        CameraRoot.localPosition = new Vector3(0, -100, 0);
        var pivot = Child<Transform>(CameraRoot, "Pivot");
        Camera = Child<Camera>(pivot, "PreviewCamera");
        PlaceModel = new GameObject("PlaceModel").transform;
        PlaceModel.localPosition = CameraRoot.localPosition;
        var preview = PlaceModel.gameObject.AddComponent<CameraViewModel>();
        preview.Cam = Camera;
        preview.PlaceModel = PlaceModel;
        // The rotate script is on PlaceModel itself, so its turning is what Program reports as
        // "turned".
        preview.RotateScript = PlaceModel.gameObject.AddComponent<RotateObjectOnPlace>();

        var canvas = new GameObject("HouseAndShopUI");
        UI = canvas.AddComponent<UIShopAndHouse>();
        var window = UI.Window = Child<Transform>(canvas.transform, "Window").gameObject;
        window.SetActive(false);
        // Tab0, Tab1 and Tab2 fill Tabs in that order.
        UI.HouseHead = new HouseHead { Tabs = new[] { Child<Text>(window.transform, "Tab0"), Child<Text>(window.transform, "Tab1"), Child<Text>(window.transform, "Tab2") } };
        UI.CategoriesText = Child<Text>(window.transform, "Categories");
        UI.ItemsText = Child<Text>(window.transform, "Items");
        UI.NameText = Child<Text>(window.transform, "Name");
        UI.StatsText = Child<Text>(window.transform, "Stats");
        UI.CountText = Child<Text>(window.transform, "Count");
        UI.StatusText = Child<Text>(window.transform, "Status");
        UI.Preview = Child<RawImage>(window.transform, "Preview");

        new GameObject("House").AddComponent<ControllerHouse>().UI = UI;

        Shop = new GameObject("WeaponShop").AddComponent<ControllerShopWeapons>();
        Shop.UI = UI;
        // Pistol is visible and available; Shotgun is hidden but available; Rifle holds the M16
        // and a hidden Sniper item; Sniper is visible but unavailable.
        ShopCategories = new List<ShopWeaponCategory>
        {
            ShopCategory(WeaponsKinds.Pistol, 1, 1, ShopItem(WeaponsKinds.DefaultPistol, 1)),
            ShopCategory(WeaponsKinds.Shotgun, 0, 1, ShopItem(WeaponsKinds.Shotgun, 1)),
            ShopCategory(WeaponsKinds.Rifle, 1, 1, ShopItem(WeaponsKinds.RifleM16, 1), ShopItem(WeaponsKinds.Sniper, 0)),
            ShopCategory(WeaponsKinds.Sniper, 1, 0, ShopItem(WeaponsKinds.Sniper, 1))
        };
        // The engine sets the shop's serialized categories as the scene holds them.
        typeof(ControllerSelection<ShopWeaponCategory, ShopWeapon>)
            .GetField("categories", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(Shop, ShopCategories);

        // Index 0 is the sedan, 1 the truck and 2 the coupe, as Program uses them.
        Cars = new[] { Car(CarsKinds.Sedan), Car(CarsKinds.Truck), Car(CarsKinds.Coupe) };
    }

    private static ShopWeaponCategory ShopCategory(WeaponsKinds kind, int visible, int available, params ShopWeapon[] items)
    {
        // The params array is copied into a new list for Models.
        return new ShopWeaponCategory { Category = kind, Visible = visible, Available = available, Models = new List<ShopWeapon>(items) };
    }

    private static ShopWeapon ShopItem(WeaponsKinds kind, int visible)
    {
        // Every item is available; only its visibility varies.
        return new ShopWeapon { Type = kind, Visible = visible, Available = 1 };
    }

    private static CarInfo Car(CarsKinds kind)
    {
        var car = new GameObject(kind.ToString());
        // The renderer has no mesh.
        car.AddComponent<MeshRenderer>();
        var info = car.AddComponent<CarInfo>();
        info.Kind = kind;
        return info;
    }

    /// <summary>
    /// A passer-by, who dies of one hit.
    /// </summary>
    public static Healther Pedestrian()
    {
        var pedestrian = new GameObject("Pedestrian").AddComponent<Healther>();
        // Any hit of 1 or more kills: a hit of 100 takes Health to -99.
        pedestrian.Health = 1;
        return pedestrian;
    }

    private static T Child<T>(Transform parent, string name) where T : Component, new()
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent, false);
        // Returns the component the object already has, as with Transform, instead of adding a
        // second one.
        return child.GetComponent<T>() ?? child.AddComponent<T>();
    }
}
