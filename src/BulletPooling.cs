/*
 * Fixed-size bullet pool. Start creates Ammo inactive bullets, and OnShoot reuses the first
 * inactive one by moving it to SpawnPoint and enabling it, which makes Bullet.OnEnable set its
 * velocity.
 */
using UnityEngine;

public class BulletPooling : MonoBehaviour
{
    public GameObject BulletPrefab;
    public Transform SpawnPoint;
    public int Ammo;
    public Bullet[] Bullets;

    // Start is called before the first frame update
    void Start()
    {
        Bullets = new Bullet[Ammo];
        for(int i = 0; i < Ammo; ++i)
        {
            Bullets[i] = Instantiate(BulletPrefab).GetComponent<Bullet>();
            Bullets[i].gameObject.SetActive(false);
        }
    }

    Bullet GetFirst()
    {
        for (int i = 0; i < Ammo; ++i)
        {
            var currentBullet = Bullets[i];

            if (currentBullet.gameObject.activeInHierarchy == false)
            {
                return Bullets[i];
            }
        }
        // Null means all Ammo bullets are active; OnShoot then drops the shot.
        return null;
    }

    public void OnShoot()
    {
        var Bullet = GetFirst();
        if (!Bullet)
            return;

        // The position is set before activation, so OnEnable fires at the spawn point. The
        // rotation is untouched, so the flight direction comes from the bullet's existing
        // orientation.
        Bullet.transform.position = SpawnPoint.position;
        Bullet.gameObject.SetActive(true);
    }
}
