using System;
using UnityEngine;

/// <summary>
/// The garage: its slots hold the player's stored cars.
/// </summary>
public class GarageController : MonoBehaviour
{
    public static GarageController I;

    public CarInfo[] Slots = new CarInfo[4];

    /// <summary>
    /// The car's kind, the slot, and true when the car was stored, false when it was taken out.
    /// </summary>
    public event Action<int, int, bool> VehicleActionWithGarage;
    public event Action OutFromGarageOnCar;

    private void Awake()
    {
        I = this;
    }

    public void PackCar(CarInfo car, int slot)
    {
        Slots[slot] = car;
        car.gameObject.SetActive(false);
        VehicleActionWithGarage((int)car.Kind, slot, true);
    }

    /// <summary>
    /// Takes the car out of the slot; the player drives out on it.
    /// </summary>
    public void UnpackCar(int slot)
    {
        var car = Slots[slot];
        Slots[slot] = null;
        car.gameObject.SetActive(true);
        PlayerController.I.CarControl.SetPlayerCar(car);
        VehicleActionWithGarage((int)car.Kind, slot, false);
        OutFromGarageOnCar();
    }

    public GameObject CreateModelVehicleFromGarage(int slot)
    {
        return GameObject.Instantiate(Slots[slot].gameObject);
    }
}
