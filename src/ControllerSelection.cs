/*
 * Generic base for item lists grouped into categories, shared by the house sections and the shops.
 * SelectItem finds a model by category id and model id and caches it. GetCategories turns the
 * lists into DataCategory arrays for the UI: houses list every entry, while shops list only
 * visible ones. ControllerHouseElement adds the availability flag and house status messages.
 * ControllerShop registers as a building that opens the store UI, and in Start it initialises its
 * serialized categories before the subclass's Init.
 */
using System.Collections.Generic;
using UnityEngine ;

public abstract class ControllerSelection<T, T2> : MonoBehaviour, ISelectionCategoryItems where T : TemplateCategory<T2> where T2 : Model
{
    [SerializeField]
    protected List<T> categories;
    /// <summary>
    /// Holds the last model returned by SelectItem.
    /// </summary>
    protected T2 cacheModel;
    
    public abstract DataCategory[] GetCategories();
    public Model GetItem(int category, int id)
    {
        return SelectItem(category, id);
    }
    public virtual T2 SelectItem(int category, int id)
    {
        // The cache matches on model id alone. After id 3 is cached, a request for id 3 in any
        // category returns that cached model.
        if(cacheModel != null && cacheModel.ID == id)
        {
            return cacheModel;
        }
        
        for(int i = categories.Count - 1; i >= 0; i--)
        {
            if(categories[i].ID == category)
            {
                var catModel = categories[i];
                for(int j = catModel.Models.Count - 1; j >= 0; j--)
                {
                    if(catModel.Models[j].ID == id)
                    {
                        cacheModel = catModel.Models[j];
                        return cacheModel;
                    }
                }
                // Category ids are treated as unique: once the first matching category has been
                // searched the loop stops, and a miss returns null.
                break;
            }
        }

        return null;
    }
}

public abstract class ControllerHouseElement<T, T2> : ControllerSelection<T, T2>, IHouseElement where T : TemplateCategory<T2> where T2 : Model, IHouseModel
{
    public HouseElementType HouseType;
    public int Available;
    protected string[] statusMessage;

    /// <summary>
    /// Available holds 1 or 0; any other value counts as unavailable.
    /// </summary>
    public bool IsAvailable
    {
        get {  return Available == 1;}
    }

    /// <summary>
    /// Every category is listed and marked available, with its model ids in list order, whatever
    /// the category's own flags say.
    /// </summary>
    public override DataCategory[] GetCategories()
    {
        var size = categories.Count;
        T cat;
        DataCategory c;
        DataCategory[] cats = new DataCategory[size];
        for(int i = size - 1; i >= 0; i--)
        {
            cat = categories[i];
            c = new DataCategory()
            {
                Name = cat.Name,
                ID = cat.ID,
                Available = true
            };

            int typeCount = cat.Models.Count;
            c.Types = new int[typeCount];
            for(int j = typeCount - 1; j >= 0; j--)
            {
                c.Types[j] = cat.Models[j].ID;
            }
            cats[i] = c;
        }

        return cats;
    }

    public string Name { get; set; }
    
    public IHouseModel GetHouseModel(int category, int id)
    {
        return SelectItem(category, id);
    }

    public string StatusMessage(StatusModelHouse status)
    {
        // The enum value is used directly as the array index, so a value past the array's end
        // throws.
        return statusMessage[(int)status];
    }

    public HouseElementType GetHouseType()
    {
        return HouseType;
    }

    protected void CheckAvailable()
    {
        // Available becomes 1 when at least one category has a model. Empty categories stay in the
        // list but do not count.
        Available = 0;
        for(int i = categories.Count - 1; i >= 0; i--)
        {
            if(categories[i].Models.Count > 0)
            {
                Available = 1;
                break;
            }
        }
    }
}

public abstract class ControllerShop<T, T2> : ControllerSelection<T, T2>, IBuildingInteractive, IStore where T : TemplateCategory<T2> where T2 : Model, IShopModel
{
    public ShopType Type { get; set; }
    public Sprite Icon { get { return SpriteData.I.Shops[(int)Type]; } }
    public UIShopAndHouse UI;
    protected string[] statusMessage;
    protected int currentID;

    protected abstract void Init();

    public override DataCategory[] GetCategories()
    {
        List<T2> models;
        T cat;
        T2 m2;
        DataCategory[] cats;
        DataCategory c;
        int size = 0;
        // The first pass counts visible categories so the array can be sized exactly.
        for(int i = categories.Count - 1; i >= 0; i--)
        {
            if(categories[i].Visible == (int)Visible.True)
            {
                size++;
            }
        }
        
        cats = new DataCategory[size];
        // Filling from the end with j keeps visible categories in list order. For example, with
        // three categories where 0 and 2 are visible, size is 2: i=2 goes to cats[1] and i=0 goes
        // to cats[0].
        for(int i = categories.Count - 1, j = size - 1; i >= 0; i--)
        {
            cat = categories[i];
            if(cat.Visible != (int)Visible.True)
            {
                continue;
            }

            
            c = new DataCategory()
            {
                Name = cat.Name,
                ID = cat.ID,
                Available = (cat.Available == 1)
            };

            int size2 = 0;
            models = cat.Models;
            for(int k = models.Count - 1; k >= 0; k--)
            {
                if(models[k].Visible == (int)Visible.True)
                {
                    size2++;
                }
            }

            c.Types = new int[size2];
            // Model ids are packed the same way, from the back, so visible models keep their list
            // order.
            for(int k = models.Count - 1, g = size2 - 1; k >= 0; k--)
            {
                m2 = models[k];
                if(m2.Visible != (int)Visible.True)
                {
                    continue;
                }

                c.Types[g--] = m2.ID;
            }
            cats[j--] = c;
        }

        return cats;
    }

    public string WelcomeMessage
    {
        get;
        set;
    }
    /// <summary>
    /// Stores the requested id in currentID and passes this shop to the UI as both its data source
    /// and its store.
    /// </summary>
    public void ActiveByID(int ID)
    {
        currentID = ID;
        UI.SetStore(this, this);
    }

    public IShopModel GetShopModel(int category, int id)
    {
        return SelectItem(category, id);
    }

    public string StatusMessage(StatusModelShop status)
    {
        return statusMessage[(int)status];
    }


    /// <summary>
    /// Categories come from serialized data rather than a constructor, so they are initialised here
    /// before the subclass Init runs.
    /// </summary>
    private void Start()
    {
        for(int i = categories.Count - 1; i >= 0; i--)
        {
            categories[i].Init();
        }
        Init();
    }
}
