using UnityEngine;

public enum ObjectType
{
    HOUSE,
    SHOP_WEAPONS,
    GARAGE
}

/// <summary>
/// A building that asks the player in at its door and opens at an id.
/// </summary>
public interface IBuildingInteractive
{
    string WelcomeMessage { get; }
    Sprite Icon { get; }
    void ActiveByID(int ID);
}

public interface ISelectionCategoryItems
{
    DataCategory[] GetCategories();
    Model GetItem(int category, int id);
}

public enum HouseElementType
{
    Weapons,
    Clothes,
    Cars
}

/// <summary>
/// Indexes into the house sections' status messages.
/// </summary>
public enum StatusModelHouse
{
    Unavailable,
    Used = 2,
    CanUse = 3
}

public interface IHouseElement
{
    HouseElementType GetHouseType();
    bool IsAvailable { get; }
    IHouseModel GetHouseModel(int category, int id);
    string StatusMessage(StatusModelHouse status);
}

public interface IHouseModel
{
    bool CanSelect(bool state);
    bool Select(bool state);
    StatusModelHouse GetStatus();
    bool IsUsed();
    Model GetModel { get; }
}

/// <summary>
/// Indexes into the shops' status messages.
/// </summary>
public enum StatusModelShop
{
    Unavailable,
    Bought,
    CanBuy
}

/// <summary>
/// Indexes into SpriteData.Shops.
/// </summary>
public enum ShopType
{
    Weapons
}

public interface IStore
{
    IShopModel GetShopModel(int category, int id);
    string StatusMessage(StatusModelShop status);
}

public interface IShopModel
{
    StatusModelShop GetStatus();
}
