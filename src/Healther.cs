/*
 * Tracks a unit's health and raises its own and the global death events once, when a hit takes
 * health to zero or below.
 */
using System;
using UnityEngine;

/// <summary>
/// A unit's health.
/// </summary>
public class Healther : MonoBehaviour
{
    public static event Action<InfoAboutDeathUnit> GlobalOnDeath;
    public event Action<GameObject> OnDeath;

    public int Health = 100;

    public void Hit(int damage, GameObject attacker)
    {
        // A dead unit ignores further hits, so its death events fire only once.
        if (Health <= 0)
        {
            return;
        }
        Health -= damage;
        if (Health <= 0)
        {
            if (OnDeath != null)
            {
                OnDeath(gameObject);
            }
            if (GlobalOnDeath != null)
            {
                // Killer is the attacker passed to this hit.
                GlobalOnDeath(new InfoAboutDeathUnit { Killer = attacker, Victim = gameObject });
            }
        }
    }
}

public class InfoAboutDeathUnit
{
    public GameObject Killer;
    public GameObject Victim;
}
