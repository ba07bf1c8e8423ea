/*
 * Checks the static item catalogues without loading a scene. Weapon, cloth and car models must
 * take their ID, name, category and stats from their catalogue entry. Lookups by ID must either
 * resolve or give null. Preview objects must be built anew on each request. Stats are compared to
 * three decimals through a shared helper.
 */
using UnityEngine;
using Xunit;

// The scripts keep singletons in static fields, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class CatalogueTests
{
    /// <summary>
    /// The count is checked first, so a missing or extra stat fails here rather than as an index
    /// error inside the loop.
    /// </summary>
    private static void AssertStats(Model model, params float[] values)
    {
        var stats = model.ViewStats();
        Assert.Equal(values.Length, stats.Length);
        for (var i = 0; i < values.Length; i++)
        {
            Assert.Equal(values[i], stats[i].Value, 3);
        }
    }

    [Fact]
    public void ItemsTakeIdNameCategoryStatsAndANewPreviewFromTheirCatalogue()
    {
        // The weapon is built from its kind. Its ID is the number of the m4 subtype, and its
        // category is the Rifle kind.
        var m16 = new HouseWeapon(WeaponsKinds.RifleM16);
        Assert.Equal((int)WeaponsSubTypes.m4, m16.ID);
        Assert.Equal("m4", m16.Name);
        Assert.Equal((int)WeaponsKinds.Rifle, m16.SubType);
        // The window shows these values as percentages: for example, 0.15 × 100 formatted with "0"
        // gives "15%".
        AssertStats(m16, 0.15f, 0.5f, 1);
        Assert.Equal(new[] { "Damage", "Range", "Ammo's" }, System.Array.ConvertAll(m16.ViewStats(), s => s.Name));
        // Each GetObject call hands back a new object, so no two previews share one.
        Assert.NotSame(m16.GetObject(), m16.GetObject());

        var coat = new HouseCloth(ClothKinds.Coat);
        Assert.Equal(((int)ClothKinds.Coat, "Coat", (int)ClothesSubTypes.Jackets), (coat.ID, coat.Name, coat.SubType));
        AssertStats(coat, 0.3f, 0.9f);
        Assert.NotSame(coat.GetObject(), coat.GetObject());

        var truck = new CarModel { Type = CarsKinds.Truck };
        // The car has its ID, name and category only after Init has read its Type.
        truck.Init();
        Assert.Equal(((int)CarsKinds.Truck, "Truck", (int)CategoryCar.Trucks), (truck.ID, truck.Name, truck.SubType));
        AssertStats(truck, 0.55f, 1);
        Assert.NotSame(truck.GetObject(), truck.GetObject());
    }

    [Fact]
    public void LookupsFindItemsByIdAndCategoriesByTheirId()
    {
        var weapons = StaticDataObjects.Weapons;
        // Each category sets its items' Type to its own ID, and a kind's number is its weapon's ID.
        Assert.Equal((int)WeaponsKinds.Sniper, weapons.GetInfo((int)WeaponsSubTypes.Sniper).Type);
        Assert.Equal("Carabin", weapons.GetInfo((int)WeaponsKinds.Sniper).Name);
        Assert.Equal("Trucks", StaticDataObjects.Cars.GetData((int)CategoryCar.Trucks).Name);
        // An unknown ID such as 99 gives null from both kinds of lookup.
        Assert.Null(weapons.GetInfo(99));
        Assert.Null(StaticDataObjects.Clothes.GetData(99));
        // Preview models wait hidden until they are shown; in-game prefabs are active.
        Assert.False(weapons.GetPrefab((int)WeaponsSubTypes.m4, 1).activeSelf);
        Assert.True(weapons.GetPrefab((int)WeaponsSubTypes.m4, 0).activeSelf);
        // The second argument picks between the in-game prefab and the preview model, and these
        // are separate objects.
        Assert.NotSame(weapons.GetPrefab((int)WeaponsSubTypes.m4, 0), weapons.GetPrefab((int)WeaponsSubTypes.m4, 1));
    }
}
