/*
 * Sets up the weapon shop's welcome and status texts and registers it with the building-entry
 * controller under SHOP_WEAPONS. A category takes its ID from its weapon kind and its name from
 * the weapon catalogue, then initialises each weapon. A weapon's status is Unavailable, Bought or
 * CanBuy.
 */
using System;

/// <summary>
/// The weapon shop; its categories and their weapons are set in the scene.
/// </summary>
public sealed class ControllerShopWeapons : ControllerShop<ShopWeaponCategory, ShopWeapon>
{
    protected override void Init()
    {
        Type = ShopType.Weapons;
        WelcomeMessage = StaticData.RUL ? "ВЫ ХОТИТЕ ЗАЙТИ В ОРУЖЕЙНЫЙ МАГАЗИН?" : "DO YOU WANT TO GO INSIDE THE WEAPON SHOP?";
        // Indexed by StatusModelShop.
        statusMessage = new string[]
        {
            StaticData.RUL ? "Недоступно" : "Unavailable",
            StaticData.RUL ? "Куплено" : "Bought",
            StaticData.RUL ? "Купить" : "Buy",
        };
        ControllerEnterToBuilding.I.RegistryController(ObjectType.SHOP_WEAPONS, this);
    }
}

[Serializable]
public class ShopWeaponCategory : TemplateCategory<ShopWeapon>
{
    public WeaponsKinds Category;

    public override void Init()
    {
        // The kind's number is the ID: Rifle gives 2.
        ID = (int)Category;
        Name = StaticDataObjects.Weapons.GetData(ID).Name;
        for (var i = Models.Count - 1; i >= 0; i--)
        {
            Models[i].Init();
        }
    }
}

[Serializable]
public class ShopWeapon : WeaponModel, IShopModel
{
    public StatusModelShop GetStatus()
    {
        // Availability is checked before ownership, so an unavailable weapon never reports Bought.
        if (Available == 0)
        {
            return StatusModelShop.Unavailable;
        }

        PropertiesWeapon pw = null;
        // The model's ID doubles as the weapon subtype, so ID 2 is checked as m4; the found weapon
        // returned in pw is not used.
        if (PlayerController.I.ControlWeapon.CheckWeapon((WeaponsSubTypes)ID, ref pw))
        {
            return StatusModelShop.Bought;
        }
        return StatusModelShop.CanBuy;
    }
}
