using UnityEngine;

/// <summary>
/// An item that the house and the shops show: its catalogue ID, name and category (SubType).
/// </summary>
[System.Serializable]
public abstract class Model
{
    public int ID;
    public string Name;
    public int SubType;
    public int Available;
    public int Visible;

    public Model GetModel
    {
        get { return this; }
    }

    public abstract Stats[] ViewStats();
    public abstract GameObject GetObject();
    public abstract string GetCount();
    public abstract void Init();
}

public class Stats
{
    public string Name;
    public float Value;
}

public class IdentifierClass
{
    public int ID;
    public int Type;
    public string Name;
}

public enum Visible
{
    False,
    True
}
