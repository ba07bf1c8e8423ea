using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A catalogue: its items and their categories, and the prefabs of each item.
/// </summary>
public abstract class TemplateStaticData<TInfo, TData> where TInfo : IdentifierClass where TData : TemplateData<TInfo>
{
    private List<TInfo> items;
    private List<TData> categories;
    // Indexed by variant: 0 is the object in game, 1 the preview model.
    private Dictionary<int, GameObject>[] prefabs = { new Dictionary<int, GameObject>(), new Dictionary<int, GameObject>() };

    protected TemplateStaticData()
    {
        Init(out items, out categories);
    }

    protected abstract void Init(out List<TInfo> itemsList, out List<TData> categoryList);

    public TInfo GetInfo(int id)
    {
        for (var i = items.Count - 1; i >= 0; i--)
        {
            if (items[i].ID == id)
            {
                return items[i];
            }
        }
        return null;
    }

    public TData GetData(int id)
    {
        for (var i = categories.Count - 1; i >= 0; i--)
        {
            if (categories[i].ID == id)
            {
                return categories[i];
            }
        }
        return null;
    }

    /// <summary>
    /// Loads the prefab of each item from folder + its ID; hidden prefabs are kept inactive until
    /// they are shown.
    /// </summary>
    protected void InitPrefabs(int variant, List<TInfo> itemsList, string folder, bool hidden)
    {
        for (var i = itemsList.Count - 1; i >= 0; i--)
        {
            var prefab = Resources.Load<GameObject>(folder + itemsList[i].ID);
            prefab.SetActive(!hidden);
            prefabs[variant][itemsList[i].ID] = prefab;
        }
    }

    public GameObject GetPrefab(int id, int variant)
    {
        return prefabs[variant][id];
    }
}

public abstract class TemplateData<TInfo> where TInfo : IdentifierClass
{
    public int ID;
    public string Name;
    public TInfo MaxStats;
    public TInfo[] Items;

    protected void Init(int ID, TInfo maxStats, TInfo[] items)
    {
        this.ID = ID;
        MaxStats = maxStats;
        Items = items;
        for (var i = items.Length - 1; i >= 0; i--)
        {
            items[i].Type = ID;
        }
    }

    public abstract Stats[] ViewStats(TInfo info);
}

[System.Serializable]
public abstract class TemplateCategory<T> where T : Model
{
    public int ID;
    public string Name;
    public int Available;
    public int Visible;
    public List<T> Models;

    public abstract void Init();
}
