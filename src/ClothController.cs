/*
 * Keeps which cloth fills each slot, the slot being the cloth's category Type from the cloth
 * catalogue. Putting a cloth on replaces whatever its slot held.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// What the player wears: one cloth a slot, the slot being the cloth's category.
/// </summary>
public class ClothController : MonoBehaviour
{
    public static ClothController I;

    private Dictionary<int, ClothKinds> slots = new Dictionary<int, ClothKinds>();

    private void Awake()
    {
        I = this;
    }

    public void SetInSlot(ClothKinds kind, bool state)
    {
        var slot = StaticDataObjects.Clothes.GetInfo((int)kind).Type;
        if (state)
        {
            slots[slot] = kind;
        }
        else if (GetClothDressStatus(kind))
        {
            // Reached only when this kind is the one worn, so taking off an unworn cloth leaves
            // its slot's cloth in place.
            slots.Remove(slot);
        }
    }

    public bool GetClothDressStatus(ClothKinds kind)
    {
        ClothKinds worn;
        // True only when the slot holds this exact kind, not just any cloth of its category.
        return slots.TryGetValue(StaticDataObjects.Clothes.GetInfo((int)kind).Type, out worn) && worn == kind;
    }
}
