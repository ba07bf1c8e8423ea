using UnityEngine;

/// <summary>
/// The buildings' icons, set in the scene.
/// </summary>
public class SpriteData : MonoBehaviour
{
    public static SpriteData I;

    public Sprite House;
    public Sprite[] Shops;

    private void Awake()
    {
        I = this;
    }
}
