/*
 * Category containers for the house. Each is built from a subtype, takes its ID from that subtype
 * and its name from static data, and starts with Available and Visible at 0. AddItem skips
 * duplicates and sets both flags to 1 when an item is added. Weapons and clothes are deduplicated
 * by kind and cars by slot id, so two cars of the same kind in different slots are both listed.
 */
using System.Collections.Generic;
using UnityEngine ;

public class HouseWeaponCategory : TemplateCategory<HouseWeapon>
{
    public WeaponsSubTypes Category;
    public HouseWeaponCategory(WeaponsSubTypes category)
    {
        Category = category;
        // Init replaces Models with a new list, so calling it again empties the category.
        Init();
        // The flags are cleared after Init, so a new category stays unavailable and hidden until
        // its first item arrives.
        Available = Visible = 0;
    }

    public override void Init()
    {
        Models = new List<HouseWeapon>(6);
        ID = (int)Category;
        var info = StaticDataObjects.Weapons.GetData(ID);
        Name = info.Name;
    }

    public void AddItem(WeaponsKinds type)
    {
        for(int i = Models.Count - 1; i >= 0; i--)
        {
            if(Models[i].Type == type)
            {
                return;
            }
        }
        
        Models.Add(new HouseWeapon(type));
        Available = Visible = 1;
    }
}

public class HouseClothCategory : TemplateCategory<HouseCloth>
{
    public ClothesSubTypes Category;
    public HouseClothCategory(ClothesSubTypes category)
    {
        Category = category;
        Init();
        Available = Visible = 0;
    }

    public override void Init()
    {
        Models = new List<HouseCloth>(4);
        ID = (int)Category;
        var info = StaticDataObjects.Clothes.GetData(ID);
        Name = info.Name;
    }


    public void AddItem(ClothKinds type)
    {
        for(int i = Models.Count - 1; i >= 0; i--)
        {
            if(Models[i].Type == type)
            {
                return;
            }
        }
        
        Models.Add(new HouseCloth(type));
        Available = Visible = 1;
    }
}

public class HouseCarCategory : TemplateCategory<HouseCar>
{
    public CategoryCar Category;
    public HouseCarCategory(CategoryCar category)
    {
        Category = category;
        Init();
        Available = Visible = 0;
    }

    public override void Init()
    {
        Models = new List<HouseCar>(18);
        ID = (int)Category;
        var info = StaticDataObjects.Cars.GetData(ID);
        Name = info.Name;
    }

    public void AddItem(CarsKinds kind, int slotID)
    {
        for(int i = Models.Count - 1; i >= 0; i--)
        {
            if(Models[i].ID == slotID)
            {
                return;
            }
        }
        
        Models.Add(new HouseCar(kind, slotID));
        Available = Visible = 1;
    }
}
