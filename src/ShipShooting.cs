/*
 * Fires one pooled bullet per Space key press.
 */
using UnityEngine;

public class ShipShooting : MonoBehaviour
{
    public BulletPooling pool;

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            pool.OnShoot();
        }
    }
}
