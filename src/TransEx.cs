/*
 * Holds a shared zero vector and identity rotation as static read-only fields.
 */
using UnityEngine;

public static class TransEx
{
    public static readonly Vector3 V3Zero = Vector3.zero;
    public static readonly Quaternion RotZero = Quaternion.identity;
}
