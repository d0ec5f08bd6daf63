/*
 * Pooled projectile. On activation it gets velocity Speed along its own right axis, and after
 * Countdown seconds of physics time it deactivates itself. OnDisable then zeroes its velocity and
 * timer for reuse.
 */
using UnityEngine;

public class Bullet : MonoBehaviour
{
    public float Speed;
    public float Countdown;
    private float currentTime;
    [HideInInspector]
    public Vector3 Forward;
    public Rigidbody2D RB;


    void OnEnable()
    {
        RB.velocity =  transform.right * Speed;
    }

    private void FixedUpdate()
    {
        currentTime += Time.fixedDeltaTime;
        if (currentTime >= Countdown)
        {
            gameObject.SetActive(false);
        }
    }

    private void OnDisable()
    {
        RB.velocity = Vector2.zero;
        currentTime = 0f;
    }
}
