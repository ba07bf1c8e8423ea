/// <summary>
/// Builds the fixed weapon catalogue. Init creates one WeaponData per weapon kind (pistol, shotgun,
/// rifle, sniper), each holding a single WeaponInfo, and appends that category's items to the flat
/// item list, so both lists fill in step. All four categories share one maxStats object, which
/// WeaponData.ViewStats uses to turn damage, range and magazine size into fractions of that
/// maximum. ViewStats on the catalogue looks up the item whose id is the given value, finds its
/// category through the item's Type, and hands the item to that category's ViewStats.
/// </summary>
public class WeaponStaticData : TemplateStaticData<WeaponInfo, WeaponData>
{
	protected override void Init(out System.Collections.Generic.List<WeaponInfo> itemsList,
	                             out System.Collections.Generic.List<WeaponData> categoryList)
	{
		itemsList = new System.Collections.Generic.List<WeaponInfo>(6);
		categoryList = new System.Collections.Generic.List<WeaponData>(9);

		// One shared ceiling for every category. For example, the Glock below gives body damage
		// 15/100 = 0.15, range 50/200 = 0.25 and magazine 17/30 ≈ 0.57.
		var maxStats = new WeaponInfo(30, 2000, 100, 100, 5, 1, 200);
		// StatsName is static and is set only here, so Init must run before any
		// WeaponData.ViewStats call, which reads indexes 0 to 2. Their order (damage, range, ammo)
		// must match the order of the Stats built there.
		WeaponData.StatsName = new string[] { StaticData.RUL ? "Урон" : "Damage", StaticData.RUL ? "Дальность" : "Range", StaticData.RUL ? "Патроны" : "Ammo's" };
		WeaponData weaponData;
        weaponData = new WeaponData((int)WeaponsKinds.Pistol, maxStats, new[] { new WeaponInfo(17, 1003, 5, 15, 3.0f, 0.5f, 50) { ID = (int)WeaponsSubTypes.Glock, Name = "Glock" } }) { Name = StaticData.RUL ? "Пистолеты" : "Pistols" };
		categoryList.Add(weaponData);
		itemsList.AddRange(weaponData.Items);
		weaponData = new WeaponData((int)WeaponsKinds.Shotgun, maxStats, new[] { new WeaponInfo(8, 1000, 3, 7, 3.0f, 1.0f, 50) { ID = (int)WeaponsSubTypes.Shotgun, Name = "Shotgun" } }) { Name = StaticData.RUL ? "Дробовики" : "Shotguns" };
		categoryList.Add(weaponData);
		itemsList.AddRange(weaponData.Items);
		weaponData = new WeaponData((int)WeaponsKinds.Rifle, maxStats, new[] { new WeaponInfo(30, 1020, 5, 15, 3.0f, 0.05f, 100) { ID = (int)WeaponsSubTypes.m4, Name = "m4" } }) { Name = StaticData.RUL ? "Винтовки" : "Rifles" };
		categoryList.Add(weaponData);
		itemsList.AddRange(weaponData.Items);
		weaponData = new WeaponData((int)WeaponsKinds.Sniper, maxStats, new[] { new WeaponInfo(5, 1000, 20, 100, 3.0f, 2.0f, 200) { ID = (int)WeaponsSubTypes.Sniper, Name = "Carabin" } }) { Name = StaticData.RUL ? "Снайперки" : "Snipers" };
		categoryList.Add(weaponData);
		itemsList.AddRange(weaponData.Items);

		// Both prefab passes run after all four categories have added their items, so each pass
		// sees the complete item list.
		InitPrefabs(0, itemsList, "Weapons/Game/", false);
		InitPrefabs(1, itemsList, "Weapons/Models/", true);
	}
	public Stats[] ViewStats(WeaponsKinds elem)
	{
		var weaponInfo = GetInfo((int)elem);
		var weaponData = GetData(weaponInfo.Type);
		return weaponData.ViewStats(weaponInfo);
	}
}
public class WeaponData : TemplateData<WeaponInfo>
{
	public WeaponData(int ID, WeaponInfo maxStats, WeaponInfo[] items) : base()
	{
		Init(ID, maxStats, items);
	}

    public static string[] StatsName;
    /// <summary>
    /// Each ratio returns 0 when the maximum is 0, which avoids a division by zero. The int fields
    /// are cast to float so that 15/100 gives 0.15 rather than integer 0.
    /// </summary>
    public override Stats[] ViewStats(WeaponInfo info)
    {
        return new Stats[]
        {
            new Stats { Name = StatsName[0], Value = MaxStats.DamageInBody > 0 ? (float)info.DamageInBody / MaxStats.DamageInBody : 0 },
            new Stats { Name = StatsName[1], Value = MaxStats.MaxDistance > 0 ? info.MaxDistance / MaxStats.MaxDistance : 0 },
            new Stats { Name = StatsName[2], Value = MaxStats.MaxCountAmmoInCage > 0 ? (float)info.MaxCountAmmoInCage / MaxStats.MaxCountAmmoInCage : 0 }
        };
    }
}

public class WeaponInfo : IdentifierClass
{
	public int MaxCountAmmoInCage, MaxCountAmmo;
	public float ReloadTime, BetweenShots;
	public int DamageInOther, DamageInBody;
	public float MaxDistance;
	/// <summary>
	/// Arguments run as: magazine, total ammo, other damage, body damage, reload time, delay
	/// between shots, distance. ID and Type start at int.MinValue and Name starts empty until the
	/// caller sets them, as Init does through object initializers.
	/// </summary>
	public WeaponInfo(int cage, int ammo, int dmgO, int dmgB, float reload, float time, float dist)
	{
		ID = int.MinValue;
		Type = int.MinValue;
		Name = string.Empty;
		MaxCountAmmoInCage = cage; MaxCountAmmo = ammo;
		MaxDistance = dist;
		DamageInOther = dmgO; DamageInBody = dmgB;
		ReloadTime = reload; BetweenShots = time;
	}
}
