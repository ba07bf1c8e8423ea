/*
 * Three model kinds, for weapons, clothes and cars, each keyed by an enum Type that selects its
 * static data. Init copies ID, Name and SubType from the matching static info entry, so Type must
 * be set before Init is called. ViewStats and GetObject read the same tables, and GetObject
 * instantiates a new copy of the prefab on every call. Only weapons report a count, taken from the
 * player's ammo.
 */
using UnityEngine ;

[System.Serializable]
public class WeaponModel : Model
{
    public WeaponsKinds Type;

    public override Stats[] ViewStats()
    {
        return StaticDataObjects.Weapons.ViewStats(Type);
    }

    public override GameObject GetObject()
    {
        return GameObject.Instantiate(StaticDataObjects.Weapons.GetPrefab((int)Type, 1));
    }

    public override string GetCount()
    {
        return PlayerController.I.ControlWeapon.ViewCountAmmo(Type);
    }

    public override void Init()
    {
        var info = StaticDataObjects.Weapons.GetInfo((int)Type);
        ID = info.ID;
        Name = info.Name;
        SubType = info.Type;
    }
}

public class ClothModel : Model
{
    public ClothKinds Type;

    public override Stats[] ViewStats()
    {
        return StaticDataObjects.Clothes.ViewStats(Type);
    }

    public override GameObject GetObject()
    {
        return GameObject.Instantiate(StaticDataObjects.Clothes.GetPrefab((int)Type, 1));
    }

    public override string GetCount()
    {
        // Clothes have no count to show, so the label text is empty.
        return string.Empty;
    }

    public override void Init()
    {
        var info = StaticDataObjects.Clothes.GetInfo((int)Type);
        ID = info.ID;
        Name = info.Name;
        SubType = info.Type;
    }
}

public class CarModel : Model
{
    public CarsKinds Type;

    public override Stats[] ViewStats()
    {
        return StaticDataObjects.Cars.ViewStats(Type);
    }

    public override GameObject GetObject()
    {
        return GameObject.Instantiate(StaticDataObjects.Cars.GetPrefab((int)Type, 0));
    }

    public override string GetCount()
    {
        return string.Empty;
    }

       public override void Init()
    {
        var info = StaticDataObjects.Cars.GetInfo((int)Type);
        ID = info.ID;
        Name = info.Name;
        SubType = info.Type;
    }
}
