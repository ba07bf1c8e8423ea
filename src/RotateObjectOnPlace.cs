using UnityEngine;

/// <summary>
/// Turns the preview place, and the model on it, a little each frame while enabled.
/// </summary>
public class RotateObjectOnPlace : MonoBehaviour
{
    public float Speed = 30.0f;

    private void Update()
    {
        transform.Rotate(Vector3.up, Speed * Time.deltaTime);
    }
}
