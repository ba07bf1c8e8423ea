/*
 * Unity component that keeps two lists of weapons, CurrentWeapons and AvailableWeapons. A weapon
 * can enter AvailableWeapons only through SetAvailableWeapon, and only if its subtype is already
 * in CurrentWeapons, so the same instance then sits in both lists. Awake initializes every weapon
 * in CurrentWeapons. Start makes sure an AudioSource exists and registers it with AudioController.
 * Every lookup scans from the end of its list, so with duplicate subtypes or kinds the last entry
 * wins.
 */
using UnityEngine;

public class WeaponsData : MonoBehaviour
{
    [HideInInspector]
    public AudioSource AS;
    private int idAS;

    public System.Collections.Generic.List<PropertiesWeapon> AvailableWeapons;
    public System.Collections.Generic.List<PropertiesWeapon> CurrentWeapons;
   	void Awake()
    {
        for (var i = CurrentWeapons.Count - 1; i >= 0; i--)
        {
            CurrentWeapons[i].Init();
        }
	}
    void Start()
    {
        // AS is hidden in the inspector, so unless it was assigned before Start, a source is added
        // here and registration never receives null.
        if (AS == null)
        {
            AS = gameObject.AddComponent<AudioSource>();
        }
        idAS = AudioController.RegisterSource(AS, false);
        
	}
    public void AddAmmoWeapon()
    {

    }
	public void AddWeapon(PropertiesWeapon newPW)
    {
        PropertiesWeapon pw = null;
        // A weapon whose SubType is already in CurrentWeapons is ignored. pw is only there to
        // satisfy the ref parameter.
        if (!CheckWeapon(newPW.SubType, ref pw))
		    CurrentWeapons.Add(newPW);
	}
    public void GetWeapon(ref PropertiesWeapon pw)
    {

	}
    public void SetAvailableWeapon(WeaponsSubTypes subType)
    {
        PropertiesWeapon pw = null;
        // Because of short-circuiting, CheckWeapon runs only when the subtype is not yet
        // available. The pw it fills is the CurrentWeapons instance that gets added.
        if (!CheckAvailableWeapon(subType, ref pw) && CheckWeapon(subType, ref pw))
            AvailableWeapons.Add(pw);
	}
    public bool CheckAvailableWeapon(WeaponsSubTypes subType, ref PropertiesWeapon pw)
    {
        for (var i = AvailableWeapons.Count - 1; i >= 0; i--)
        {
            if (AvailableWeapons[i].SubType == subType)
            {
                pw = AvailableWeapons[i];
                return true;
            }
        }
        return false;
	}
    public bool CheckAvailableWeaponByKinds(WeaponsKinds kind)
    {
        for (var i = AvailableWeapons.Count - 1; i >= 0; i--)
        {
            if (AvailableWeapons[i].Type == kind)
            {
                return true;
            }
        }
        return false;
    }
    public string ViewCountAmmo(WeaponsKinds kind)
    {
        // The ammo of the carried weapon of that kind; empty when none is carried.
        for (var i = AvailableWeapons.Count - 1; i >= 0; i--)
        {
            if (AvailableWeapons[i].Type == kind)
            {
                // Produces text such as "7/42": the magazine count, then the ammo count.
                return AvailableWeapons[i].CountAmmoInCage + "/" + AvailableWeapons[i].CountAmmo;
            }
        }
        return string.Empty;
    }
    /// <summary>
    /// On a miss, pw is left as the caller passed it.
    /// </summary>
    public bool CheckWeapon(WeaponsSubTypes subType, ref PropertiesWeapon pw)
    {
        for (var i = CurrentWeapons.Count - 1; i >= 0; i--)
        {
            if (CurrentWeapons[i].SubType == subType)
            {
                pw = CurrentWeapons[i];
                return true;
            }
        }
        return false;
	}
}
