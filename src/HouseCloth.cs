/*
 * An owned clothing piece that can be put on or taken off. Selecting with state true is allowed
 * only when the piece is available and not worn, and state false only when it is worn. The change
 * goes to ClothController, which also reports whether the piece is worn.
 */
using UnityEngine ;
 
public class HouseCloth : ClothModel, IHouseModel
{
    public HouseCloth(ClothKinds type)
    {
        Type = type;
        Init();
        Available = Visible = 1;
    }
    
    public bool CanSelect(bool state)
    {
        var status = GetStatus();
        return (state && status == StatusModelHouse.CanUse || (status == StatusModelHouse.Used && !state));
    }
    
    public bool Select(bool state)
    {
        if(CanSelect(state))
        {
            ClothController.I.SetInSlot(Type, state);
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
        return ClothController.I.GetClothDressStatus(Type);
    }

    Model IHouseModel.GetModel
    {
        get
        {
            return GetModel;
        }
    }
}
