/*
 * Wraps a single Model reference, Item, for a UI window.
 */
using UnityEngine ;

public class UIDataItemsWindow
{
    public Model Item;
}
