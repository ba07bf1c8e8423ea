/*
 * An owned weapon shown in the house. It counts as used when the player's weapon controller
 * reports that kind through CheckAvailableWeaponByKinds. Select returns true only for state true
 * on an available, unused weapon, and it changes nothing else.
 */
using UnityEngine ;

public class HouseWeapon : WeaponModel, IHouseModel
{
    public HouseWeapon(WeaponsKinds type)
    {
        Type = type;
        Init();
        Available = Visible = 1;
    }
    
    public bool CanSelect(bool state)
    {
        return GetStatus() == StatusModelHouse.CanUse && state;
    }
    
    public bool Select(bool state)
    {
        if(CanSelect(state))
        {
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
        return PlayerController.I.ControlWeapon.CheckAvailableWeaponByKinds(Type);
    }

    Model IHouseModel.GetModel
    {
        get
        {
            return GetModel;
        }
    }
}
