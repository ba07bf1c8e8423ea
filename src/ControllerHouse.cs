/*
 * Runs the house, where the player picks owned weapons, clothes and cars. In Start it adds the
 * three section controllers to its own GameObject and passes their names to the section header. It
 * also registers the house for entry prompts and subscribes to garage events, so stored cars are
 * added to or removed from the car section by slot. ActiveByID and header clicks open a section in
 * the shared UI only when that section has items.
 */
using System;
using System.Collections.Generic;
using UnityEngine ;

public class ControllerHouse : MonoBehaviour, IBuildingInteractive
{
    private const int DefaultActiveElement = 0;

    public static ControllerHouse I;

    public UIShopAndHouse UI;

    [NonSerialized]
    public ControllerHouseWeapons Weapons;
    [NonSerialized]
    public ControllerHouseClothes Clothes;
    [NonSerialized]
    public ControllerHouseCars Cars;
    
    private List<HouseInterfaces> elems;
    
    public string WelcomeMessage { get; set; }
    public Sprite Icon { get { return SpriteData.I.House; } }
    
    /// <summary>
    /// Returns null when no element has the requested type.
    /// </summary>
    public IHouseElement GetHouseElement(HouseElementType type)
    {
        for(int i = elems.Count - 1; i >= 0; i--)
        {
            if(elems[i].HouseElem.GetHouseType() == type)
            {
                return elems[i].HouseElem;
            }
        }
        return null;
    }
    
    private void Init()
    {
        WelcomeMessage = StaticData.RUL ? "ВЫ ХОТИТЕ ЗАЙТИ В ДОМ?" : "DO YOU WANT TO GO INSIDE THE HOUSE?";
        Weapons = gameObject.AddComponent<ControllerHouseWeapons>();
        Clothes = gameObject.AddComponent<ControllerHouseClothes>();
        Cars = gameObject.AddComponent<ControllerHouseCars>();
        // List order sets the section ids used by ActiveByID and OnClickSection: 0 weapons, 1
        // clothes, 2 cars, in the same order as the header names.
        elems = new List<HouseInterfaces>(3)
           {
                new HouseInterfaces(Weapons, Weapons),
                new HouseInterfaces(Clothes, Clothes),
                new HouseInterfaces(Cars, Cars)
           };
           
        UI.HouseHead.Init(OnClickSection, new string[] { Weapons.Name, Clothes.Name, Cars.Name });
        // This runs in Start, after every Awake, so ControllerEnterToBuilding.I is already set.
        ControllerEnterToBuilding.I.RegistryController(ObjectType.HOUSE, this);
        GarageController.I.VehicleActionWithGarage+= OnVehicleActionInGarage;
        
        GarageController.I.OutFromGarageOnCar += OnOutFromGarage;
    }

    private void OnOutFromGarage()
    {
        UI.Active(false);
    }
    
    /// <summary>
    /// With status true, a car of kind ID is added for the slot; with status false, whatever car
    /// holds that slot is removed.
    /// </summary>
    private void OnVehicleActionInGarage(int ID, int slot, bool status)
    {
        if(status)
        {
            Cars.AddItem((CarsKinds)ID, slot);
        }
        else
        {
            Cars.RemoveItem(slot);
        }
    }
    
    public void ActiveByID(int ID)
    {
        int count = elems.Count;
        if(ID < 0 || ID >= count)
        {
            return;
        }
        
        if(elems[ID].HouseElem.IsAvailable)
        {
            UI.SetHouse(elems[ID].Selector, elems[ID].HouseElem);
        }
        else
        {
            // An empty requested section falls back to the first section that has items. For
            // example, id 2 with no cars opens weapons if weapons has items; if no section has
            // items, nothing opens.
            for(int i = 0; i < elems.Count; i++)
            {
                if(elems[i].HouseElem.IsAvailable)
                {
                    UI.SetHouse(elems[i].Selector, elems[i].HouseElem);
                    break;
                }
            }
        }
    }

    private void OnClickSection(int id)
    {
        if(id < 0 || id >= elems.Count)
        {
            return;
        }
        
        // Unlike ActiveByID, a click on an empty section does nothing and has no fallback.
        if(elems[id].HouseElem.IsAvailable)
        {
            UI.SetHouse(elems[id].Selector, elems[id].HouseElem);
        }
    }
    
    private void Awake()
    {
        I = this;
    }

    private void Start()
    {
        Init();
    }
    

    /// <summary>
    /// Pairs a section's status interface with the selector the UI browses; the house passes the
    /// same controller for both.
    /// </summary>
    private class HouseInterfaces
    {
        public IHouseElement HouseElem;
        public ISelectionCategoryItems Selector;

        public HouseInterfaces(IHouseElement h, ISelectionCategoryItems s)
        {
            HouseElem = h;
            Selector = s;
        }
    }
}
