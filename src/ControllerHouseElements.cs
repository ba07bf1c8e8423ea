/*
 * The three house sections. Each is built in its constructor with its name, status messages and
 * initial items, and items are grouped into categories by the subtype from static data. Weapons
 * start with the default pistol and the M16, and clothes start with each saved clothes entry whose
 * value is above -1. Cars start empty and are filled by garage events. Adding an item sets
 * Available to 1, and removing a car rechecks whether any category still holds items.
 */
using System.Collections.Generic;
using UnityEngine ;
using System;

public sealed class ControllerHouseWeapons : ControllerHouseElement<HouseWeaponCategory, HouseWeapon>
{
    public ControllerHouseWeapons()
    {
        HouseType = HouseElementType.Weapons;
        Name = StaticData.RUL ? "Оружие" : "Weapons";
        // StatusMessage indexes this array by StatusModelHouse, so the order must follow that
        // enum's values.
        statusMessage = new string[]
        {
            StaticData.RUL ? "Недоступно" : "Unavailable",
            StaticData.RUL ? "Недоступно" : "Unavailable",
            StaticData.RUL ? "Надето" : "Used",
            StaticData.RUL ? "Надеть" : "Use",
        };
        CheckSlots();
    }

    private void CheckSlots()
    {
        categories = new List<HouseWeaponCategory>(9);
        
        AddItem(WeaponsKinds.DefaultPistol);
        AddItem(WeaponsKinds.RifleM16);
        
        CheckAvailable();
    }
    
    public void AddItem(WeaponsKinds kind)
    {
        var info = StaticDataObjects.Weapons.GetInfo((int)kind);
        // An existing category for the weapon's subtype takes the item; otherwise a new category
        // is appended. The category itself ignores a kind it already holds.
        for(int i = categories.Count - 1; i >= 0; i--)
        {
            if(categories[i].ID == info.Type)
            {
                categories[i].AddItem(kind);
                Available = 1;
                return;
            }
        }

        var cat = new HouseWeaponCategory((WeaponsSubTypes)info.Type);
        cat.AddItem(kind);
        categories.Add(cat);
        Available = 1;
    }
}
public sealed class ControllerHouseClothes : ControllerHouseElement<HouseClothCategory, HouseCloth>
{
    public ControllerHouseClothes()
    {
        HouseType = HouseElementType.Clothes;
        Name = StaticData.RUL ? "Одежда" : "Clothes";
        statusMessage = new string[]
        {
            StaticData.RUL ? "Недоступно" : "Unavailable",
            StaticData.RUL ? "Недоступно" : "Unavailable",
            StaticData.RUL ? "Снять" : "Used",
            StaticData.RUL ? "Надеть" : "Use",
        };
        CheckSlots();
    }

    private void CheckSlots()
    {
        categories = new List<HouseClothCategory>(3);
        foreach(var item in StaticData.PD.Clothes.Keys)
        {
            if(StaticData.PD.Clothes[item] > -1)
            {
                AddItem((ClothKinds)item);
            }
        }
        CheckAvailable();
    }
    
    public void AddItem(ClothKinds kind)
    {
        var info = StaticDataObjects.Clothes.GetInfo((int)kind);
        for(int i = categories.Count - 1; i >= 0; i--)
        {
            if(categories[i].ID == info.Type)
            {
                categories[i].AddItem(kind);
                Available = 1;
                return;
            }
        }

        var cat = new HouseClothCategory((ClothesSubTypes)info.Type);
        cat.AddItem(kind);
        categories.Add(cat);
        Available = 1;
    }
}

public sealed class ControllerHouseCars : ControllerHouseElement<HouseCarCategory, HouseCar>
{
    public ControllerHouseCars()
    {
        HouseType = HouseElementType.Cars;
        Name = StaticData.RUL ? "Транспорт" : "Vehicles";
        // HouseCar.IsUsed always returns false, so the Used message at index 2 is never shown and
        // is left empty.
        statusMessage = new string[]
        {
            StaticData.RUL ? "Недоступно" : "Unavailable",
            StaticData.RUL ? "Недоступно" : "Unavailable",
            string.Empty,
            StaticData.RUL ? "Сесть" : "Get",
        };
        CheckSlots();
    }

    private void CheckSlots()
    {
        // No cars are known at construction; ControllerHouse adds them as the garage reports them,
        // so this section starts unavailable.
        categories = new List<HouseCarCategory>(5);

        CheckAvailable();
    }
    
    /// <summary>
    /// slotID becomes the HouseCar's ID, so cars are told apart by garage slot, not by kind. A slot
    /// already present in the same category is ignored.
    /// </summary>
    public void AddItem(CarsKinds kind, int slotID)
    {
        var info = StaticDataObjects.Cars.GetInfo((int)kind);
        for(int i = categories.Count - 1; i >= 0; i--)
        {
            if(categories[i].ID == info.Type)
            {
                categories[i].AddItem(kind, slotID);
                Available = 1;
                return;
            }
        }

        var cat = new HouseCarCategory((CategoryCar)info.Type);
        cat.AddItem(kind, slotID);
        categories.Add(cat);
        Available = 1;
    }
    
    public void RemoveItem(int slot)
    {
        // Searches every category for the model whose ID equals the slot, and removes only the
        // first match.
        for(int i = categories.Count - 1; i >= 0; i--)
        {
            var cat = categories[i];
            for(int j = cat.Models.Count - 1; j >= 0; j--)
            {
                if(cat.Models[j].ID == slot)
                {
                    cat.Models.RemoveAt(j);
                    // The emptied category stays in the list, and the removed car leaves the cache,
                    // so a car stored later in the same slot is shown.
                    cacheModel = null;
                    // Recomputes Available, so removing the last car makes the section
                    // unavailable.
                    CheckAvailable();
                    return;
                }
            }
        }
    }
}
