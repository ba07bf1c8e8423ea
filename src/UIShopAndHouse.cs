using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The house and shop window: the categories, the items of the shown category, and the shown
/// item's name, stats bars, count, status and 3D preview.
/// </summary>
public class UIShopAndHouse : MonoBehaviour
{
    public HouseHead HouseHead;
    public GameObject Window;
    public Text CategoriesText, ItemsText, NameText, StatsText, CountText, StatusText;
    public RawImage Preview;

    [NonSerialized]
    public UIDataCategoriesWindow CategoriesWindow = new UIDataCategoriesWindow();
    [NonSerialized]
    public UIDataItemsWindow ItemsWindow = new UIDataItemsWindow();

    private ISelectionCategoryItems selector;
    private IHouseElement house;
    private IStore store;
    private int category, id;

    private void Start()
    {
        CameraViewModel.I.SetRenderTexture(256, 256);
        Preview.texture = CameraViewModel.I.GetRenderTexture();
    }

    public void SetHouse(ISelectionCategoryItems selector, IHouseElement house)
    {
        this.house = house;
        store = null;
        Show(selector);
    }

    public void SetStore(ISelectionCategoryItems selector, IStore store)
    {
        this.store = store;
        house = null;
        Show(selector);
    }

    public void Active(bool state)
    {
        Window.SetActive(state);
        if (!state)
        {
            CameraViewModel.I.Active(false);
        }
    }

    private void Show(ISelectionCategoryItems newSelector)
    {
        selector = newSelector;
        Window.SetActive(true);
        var cats = CategoriesWindow.Categories = selector.GetCategories();
        var names = new string[cats.Length];
        for (var i = cats.Length - 1; i >= 0; i--)
        {
            names[i] = cats[i].Available ? cats[i].Name : "(" + cats[i].Name + ")";
        }
        CategoriesText.text = string.Join(" | ", names);
        // The first item of the first category that has one is shown.
        for (var i = 0; i < cats.Length; i++)
        {
            if (cats[i].Types.Length > 0)
            {
                OnClickItem(cats[i].ID, cats[i].Types[0]);
                return;
            }
        }
    }

    /// <summary>
    /// Shows an item of a category: called on opening and by the item buttons.
    /// </summary>
    public void OnClickItem(int category, int id)
    {
        this.category = category;
        this.id = id;
        var cats = CategoriesWindow.Categories;
        for (var i = cats.Length - 1; i >= 0; i--)
        {
            if (cats[i].ID == category)
            {
                var names = new string[cats[i].Types.Length];
                for (var j = names.Length - 1; j >= 0; j--)
                {
                    names[j] = selector.GetItem(category, cats[i].Types[j]).Name;
                }
                ItemsText.text = string.Join(" | ", names);
            }
        }

        var item = ItemsWindow.Item = selector.GetItem(category, id);
        CameraViewModel.I.Set(item.GetObject());
        NameText.text = item.Name;
        var stats = item.ViewStats();
        var bars = new string[stats.Length];
        for (var i = stats.Length - 1; i >= 0; i--)
        {
            bars[i] = stats[i].Name + " " + (stats[i].Value * 100).ToString("0") + "%";
        }
        StatsText.text = string.Join(", ", bars);
        CountText.text = item.GetCount();
        ShowStatus();
    }

    /// <summary>
    /// The action button: uses the shown house item, or takes it off when it is in use.
    /// </summary>
    public void OnClickAction()
    {
        if (house == null)
        {
            return;
        }
        var model = house.GetHouseModel(category, id);
        model.Select(model.GetStatus() != StatusModelHouse.Used);
        // Taking a car out of the garage closes the window.
        if (Window.activeSelf)
        {
            ShowStatus();
        }
    }

    private void ShowStatus()
    {
        StatusText.text = house != null
            ? house.StatusMessage(house.GetHouseModel(category, id).GetStatus())
            : store.StatusMessage(store.GetShopModel(category, id).GetStatus());
    }
}

/// <summary>
/// The window's header: one tab a house section.
/// </summary>
[Serializable]
public class HouseHead
{
    public Text[] Tabs;
    private Action<int> onClick;

    public void Init(Action<int> onClick, string[] names)
    {
        this.onClick = onClick;
        for (var i = names.Length - 1; i >= 0; i--)
        {
            Tabs[i].text = names[i];
        }
    }

    /// <summary>
    /// The tab buttons call it with their index.
    /// </summary>
    public void OnClickTab(int index)
    {
        onClick(index);
    }
}
