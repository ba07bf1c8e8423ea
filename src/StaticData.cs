using System.Collections.Generic;

public static class StaticData
{
    /// <summary>
    /// Russian texts when true, English otherwise.
    /// </summary>
    public static bool RUL;
    public static PlayerData PD = new PlayerData();
}

public class PlayerData
{
    /// <summary>
    /// Cloth kind to its stored value; a value above -1 means the cloth is owned.
    /// </summary>
    public Dictionary<int, int> Clothes = new Dictionary<int, int>();
}

public static class StaticDataObjects
{
    public static WeaponStaticData Weapons;
    public static ClothStaticData Clothes;
    public static CarStaticData Cars;

    // A static constructor, so the catalogues are built on first use, after StaticData.RUL is set.
    static StaticDataObjects()
    {
        Weapons = new WeaponStaticData();
        Clothes = new ClothStaticData();
        Cars = new CarStaticData();
    }
}
