/// <summary>
/// An owned weapon as set in the scene, with its ammo.
/// </summary>
[System.Serializable]
public class PropertiesWeapon
{
    public WeaponsSubTypes SubType;
    public WeaponsKinds Type;
    public int CountAmmoInCage, CountAmmo;

    public void Init()
    {
        var info = StaticDataObjects.Weapons.GetInfo((int)SubType);
        CountAmmoInCage = info.MaxCountAmmoInCage;
        CountAmmo = info.MaxCountAmmo;
    }
}
