/*
 * Fires while Fire is held, at most ShootFrequency shots per second. Each shot zeroes
 * shootCounter, which refills by deltaTime times ShootFrequency until it reaches 1. Each shot also
 * plays the VFX and the laser sound.
 */
using UnityEngine;
using UnityEngine.VFX;

public class SpaceshipShoot : MonoBehaviour
{
    public float ShootFrequency = 3f;
    public BulletPooling Bullets;

    public VisualEffect VFX;
    /// <summary>
    /// Starting at 1 allows an immediate first shot; at frequency 3, a shot every third of a
    /// second.
    /// </summary>
    private float shootCounter = 1;

    private void Start()
    {
        VFX.Stop();
    }

    void Update()
    {
        if (Input.GetButton("Fire") && shootCounter >= 1)
        {
            Shoot();
            // Plays even when the pool has no free bullet.
            AudioMgr.Cannone_laserPlay();
        }
        if (shootCounter < 1)
        {
            shootCounter += Time.deltaTime * ShootFrequency;
        }

    }

    void Shoot()
    {
        Bullets.OnShoot();
        VFX.Play();
        shootCounter = 0;
    }
}
