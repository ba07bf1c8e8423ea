/*
 * Builds the clothing catalogue: Hats and Jackets, two items each, with every stat measured
 * against a maximum of 10. The categories stamp their ID into their items' Type, and all four
 * items are collected into one list. Prefabs load from "Clothes/Models/" plus the ID into variant
 * 1, set inactive. ViewStats finds an item by kind, then its category, and returns the scaled
 * bars.
 */
using System.Collections.Generic;

public class ClothStaticData : TemplateStaticData<ClothInfo, ClothData>
{
    protected override void Init(out List<ClothInfo> itemsList, out List<ClothData> categoryList)
    {
        itemsList = new List<ClothInfo>(4);
        categoryList = new List<ClothData>(2);

        // The shared maximums that every bar in ClothData.ViewStats is divided by.
        var maxStats = new ClothInfo(10, 10);
        ClothData.StatsName = new string[] { StaticData.RUL ? "Защита" : "Protection", StaticData.RUL ? "Стиль" : "Style" };
        var clothData = new ClothData((int)ClothesSubTypes.Hats, maxStats, new[]
        {
            new ClothInfo(1, 4) { ID = (int)ClothKinds.Cap, Name = StaticData.RUL ? "Кепка" : "Cap" },
            new ClothInfo(2, 7) { ID = (int)ClothKinds.Hat, Name = StaticData.RUL ? "Шляпа" : "Hat" }
        }) { Name = StaticData.RUL ? "Головные уборы" : "Hats" };
        categoryList.Add(clothData);
        itemsList.AddRange(clothData.Items);
        clothData = new ClothData((int)ClothesSubTypes.Jackets, maxStats, new[]
        {
            new ClothInfo(5, 5) { ID = (int)ClothKinds.Jacket, Name = StaticData.RUL ? "Куртка" : "Jacket" },
            new ClothInfo(3, 9) { ID = (int)ClothKinds.Coat, Name = StaticData.RUL ? "Пальто" : "Coat" }
        }) { Name = StaticData.RUL ? "Куртки" : "Jackets" };
        categoryList.Add(clothData);
        itemsList.AddRange(clothData.Items);

        // Hidden is true, so each model is deactivated as it is loaded.
        InitPrefabs(1, itemsList, "Clothes/Models/", true);
    }

    public Stats[] ViewStats(ClothKinds elem)
    {
        var clothInfo = GetInfo((int)elem);
        // Cap resolves to Hats, since its Type is the Hats ID, 0.
        return GetData(clothInfo.Type).ViewStats(clothInfo);
    }
}

public class ClothData : TemplateData<ClothInfo>
{
    public ClothData(int ID, ClothInfo maxStats, ClothInfo[] items) : base()
    {
        Init(ID, maxStats, items);
    }

    public static string[] StatsName;
    public override Stats[] ViewStats(ClothInfo info)
    {
        // Cap's protection 1 and style 4 give 0.1 and 0.4.
        return new Stats[]
        {
            new Stats { Name = StatsName[0], Value = (float)info.Protection / MaxStats.Protection },
            new Stats { Name = StatsName[1], Value = (float)info.Style / MaxStats.Style }
        };
    }
}

public class ClothInfo : IdentifierClass
{
    public int Protection, Style;
    public ClothInfo(int protection, int style)
    {
        Protection = protection;
        Style = style;
    }
}
