/*
 * Awake keeps the latest awakened Player in Info.
 */
using UnityEngine;

public class Player : MonoBehaviour
{
    public static Player Info;

    public Healther LifeControl;

    private void Awake()
    {
        Info = this;
    }
}
