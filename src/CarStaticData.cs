/*
 * Builds the car catalogue: two categories, Cars and Trucks, with two vehicles each, all measured
 * against one shared maximum. Each CarData constructor stamps its category ID into its vehicles'
 * Type, and the four vehicles are then gathered into the flat item list. The item prefabs load
 * from "Cars/" plus the ID into variant 0, active. ViewStats finds a vehicle by kind, then finds
 * its category through Type.
 */
using System.Collections.Generic;

public class CarStaticData : TemplateStaticData<VehicleInfo, CarData>
{
    protected override void Init(out List<VehicleInfo> itemsList, out List<CarData> categoryList)
    {
        itemsList = new List<VehicleInfo>(4);
        categoryList = new List<CarData>(2);

        // The shared maximums that every bar in CarData.ViewStats is divided by.
        var maxStats = new VehicleInfo(200, 1000);
        // Static and shared by every CarData, and it must be set before any ViewStats call reads
        // it.
        CarData.StatsName = new string[] { StaticData.RUL ? "Скорость" : "Speed", StaticData.RUL ? "Прочность" : "Durability" };
        var carData = new CarData((int)CategoryCar.Cars, maxStats, new[]
        {
            new VehicleInfo(160, 500) { ID = (int)CarsKinds.Sedan, Name = StaticData.RUL ? "Седан" : "Sedan" },
            new VehicleInfo(200, 400) { ID = (int)CarsKinds.Coupe, Name = StaticData.RUL ? "Купе" : "Coupe" }
        }) { Name = StaticData.RUL ? "Легковые" : "Cars" };
        categoryList.Add(carData);
        itemsList.AddRange(carData.Items);
        carData = new CarData((int)CategoryCar.Trucks, maxStats, new[]
        {
            new VehicleInfo(140, 800) { ID = (int)CarsKinds.Pickup, Name = StaticData.RUL ? "Пикап" : "Pickup" },
            new VehicleInfo(110, 1000) { ID = (int)CarsKinds.Truck, Name = StaticData.RUL ? "Грузовик" : "Truck" }
        }) { Name = StaticData.RUL ? "Грузовые" : "Trucks" };
        categoryList.Add(carData);
        itemsList.AddRange(carData.Items);

        // Variant 0 with hidden false, so the car prefabs stay active.
        InitPrefabs(0, itemsList, "Cars/", false);
    }

    public Stats[] ViewStats(CarsKinds elem)
    {
        var vehicleInfo = GetInfo((int)elem);
        // vehicleInfo.Type holds the category ID set by TemplateData.Init, so the sedan resolves
        // to the Cars category.
        return GetData(vehicleInfo.Type).ViewStats(vehicleInfo);
    }
}

public class CarData : TemplateData<VehicleInfo>
{
    public CarData(int ID, VehicleInfo maxStats, VehicleInfo[] items) : base()
    {
        Init(ID, maxStats, items);
    }

    public static string[] StatsName;
    public override Stats[] ViewStats(VehicleInfo info)
    {
        // The float cast keeps integer division away: Sedan's 160/200 gives 0.8, not 0, and its
        // 500/1000 gives 0.5.
        return new Stats[]
        {
            new Stats { Name = StatsName[0], Value = (float)info.MaxSpeed / MaxStats.MaxSpeed },
            new Stats { Name = StatsName[1], Value = (float)info.Durability / MaxStats.Durability }
        };
    }
}

/// <summary>
/// A car of the catalogue (CarInfo is the component on car objects).
/// </summary>
public class VehicleInfo : IdentifierClass
{
    public int MaxSpeed, Durability;
    public VehicleInfo(int speed, int durability)
    {
        MaxSpeed = speed;
        Durability = durability;
    }
}
