using UnityEngine;

/// <summary>
/// The component on car objects.
/// </summary>
public class CarInfo : MonoBehaviour
{
    public CarsKinds Kind;
}
