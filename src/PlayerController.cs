using UnityEngine;

public class PlayerController : MonoBehaviour
{
    public static PlayerController I;

    public WeaponsData ControlWeapon;
    [System.NonSerialized]
    public PlayerCarControl CarControl = new PlayerCarControl();

    private void Awake()
    {
        I = this;
    }
}

/// <summary>
/// The player's own car: the one taken out of the garage.
/// </summary>
public class PlayerCarControl
{
    private CarInfo car;

    public void SetPlayerCar(CarInfo newCar)
    {
        car = newCar;
        // What the player's car does counts as the player's.
        car.gameObject.tag = "Player";
    }

    public bool IsPlayerCar(CarInfo other)
    {
        return other != null && other == car;
    }
}
