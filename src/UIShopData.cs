/*
 * Plain data for the UI: category name, id, model ids and availability.
 */
using UnityEngine;

public class UIDataCategoriesWindow
{
    public DataCategory[] Categories;
}

public class DataCategory
{
    public string Name;
    public int ID;
    public int[] Types;
    public bool Available;
}
