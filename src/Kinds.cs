/// <summary>
/// Weapon categories, and the default weapon of each as an item: each kind's number is the ID of
/// the weapon in that kind (see WeaponsSubTypes).
/// </summary>
public enum WeaponsKinds
{
    Pistol,
    Shotgun,
    Rifle,
    Sniper,
    DefaultPistol = Pistol,
    RifleM16 = Rifle
}

/// <summary>
/// Weapon item IDs.
/// </summary>
public enum WeaponsSubTypes
{
    Glock,
    Shotgun,
    m4,
    Sniper
}

public enum ClothKinds
{
    Cap,
    Hat,
    Jacket,
    Coat
}

public enum ClothesSubTypes
{
    Hats,
    Jackets
}

public enum CarsKinds
{
    Sedan,
    Coupe,
    Pickup,
    Truck
}

public enum CategoryCar
{
    Cars,
    Trucks
}
