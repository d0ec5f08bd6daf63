/*
 * Spins the object by RotationScale Euler degrees every frame, not scaled by deltaTime.
 */
using UnityEngine;

public class AutoRotate : MonoBehaviour {

    public Vector3 RotationScale;

    private void Update()
    {
        transform.Rotate(RotationScale);
    }
}
