/*
 * A car stored in a garage slot and identified by that slot. ID is overwritten with slotID after
 * Init, and GetObject and Select ask the garage for that slot. IsUsed always returns false, so an
 * available car is never reported as used. Selecting with state true unpacks the car from the
 * garage.
 */
using UnityEngine ;
 
public class HouseCar : CarModel, IHouseModel
{
    public HouseCar(CarsKinds type, int slotID)
    {
        Type = type;
        Init();
        ID = slotID;
        Available = Visible = 1;
    }
    
    public override GameObject GetObject()
    {
        return GarageController.I.CreateModelVehicleFromGarage(ID);
    }
    
    public bool CanSelect(bool state)
    {
        return GetStatus() == StatusModelHouse.CanUse && state;
    }
    
    public bool Select(bool state)
    {
        if(CanSelect(state))
        {
            GarageController.I.UnpackCar(ID);
            return true;
        }

        return false;
    }

    public StatusModelHouse GetStatus()
    {
        if(Available == 0)
        {
            return StatusModelHouse.Unavailable;
        }

        if(IsUsed())
        {
            return StatusModelHouse.Used;
        }
        return StatusModelHouse.CanUse;
    }

    public bool IsUsed()
    {
        return false;
    }
    
    Model IHouseModel.GetModel
    {
        get
        {
            return GetModel;
        }
    }
}
