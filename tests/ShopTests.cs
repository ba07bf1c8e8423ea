/*
 * Checks the weapon shop on a freshly loaded scene. Entering goes through a confirm dialog, and
 * accepting it fills the shop UI with the category line, the item name and the item's status. The
 * shop model lists only visible categories and items, each with its availability.
 */
using Xunit;

public class ShopTests
{
    private readonly UIShopAndHouse ui;

    public ShopTests()
    {
        Scene.Load();
        ui = Scene.UI;
    }

    [Fact]
    public void EnteringTheShopOpensTheStoreWithTheItemsStatus()
    {
        ControllerEnterToBuilding.I.EnterToInteractive(ObjectType.SHOP_WEAPONS, 0);
        Assert.Equal("DO YOU WANT TO GO INSIDE THE WEAPON SHOP?", Scene.Dialog.Main.text);
        Assert.Same(SpriteData.I.Shops[(int)ShopType.Weapons], Scene.Dialog.MainImage.sprite);
        Scene.Dialog.OnClickAccept();
        // Sniper, unavailable per the listing test, is shown in parentheses.
        Assert.Equal(("Pistols | Rifles | (Snipers)", "Glock", "Bought"), (ui.CategoriesText.text, ui.NameText.text, ui.StatusText.text));
        ui.OnClickItem((int)WeaponsKinds.Sniper, (int)WeaponsSubTypes.Sniper);
        Assert.Equal("Buy", ui.StatusText.text);
    }

    [Fact]
    public void OnlyVisibleCategoriesAndItemsAreListedInOrderWithTheirAvailability()
    {
        var categories = Scene.ShopCategories;
        // A hidden weapon ahead of a visible one, in the Rifles, beside the scene's hidden one behind.
        var hidden = new ShopWeapon { Type = WeaponsKinds.DefaultPistol, Visible = 0 };
        // Initialised before insertion, like the scene's own models.
        hidden.Init();
        categories[2].Models.Insert(0, hidden);

        var listed = Scene.Shop.GetCategories();
        Assert.Equal(new[] { (int)WeaponsKinds.Pistol, (int)WeaponsKinds.Rifle, (int)WeaponsKinds.Sniper }, System.Array.ConvertAll(listed, c => c.ID));
        // Neither the inserted hidden weapon nor the scene's hidden one appears, leaving only m4.
        Assert.Equal(new[] { (int)WeaponsSubTypes.m4 }, listed[1].Types);
        Assert.Equal(new[] { true, true, false }, System.Array.ConvertAll(listed, c => c.Available));

        // The insertion at index 0 shifted m4 to index 1.
        categories[2].Models[1].Available = 0;
        Assert.Equal(StatusModelShop.Unavailable, Scene.Shop.GetShopModel((int)WeaponsKinds.Rifle, (int)WeaponsSubTypes.m4).GetStatus());
    }
}
