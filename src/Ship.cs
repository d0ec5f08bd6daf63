/*
 * Ship health and firing using the ShipHealthStat asset. Space fires from the pool. GetDamage
 * clamps health to 0..MaxHealth, sends the 0–1 ratio to the asset's slider, and calls GameOver at
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ship : MonoBehaviour
{
    public float MaxHealth;
    public float CurrentHealth;

    public BulletPooling pool;

    private void Start()
    {
        CurrentHealth = MaxHealth;
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            pool.OnShoot();
        }
    }

    public void GetDamage(float amount)
    {
        CurrentHealth = Mathf.Clamp(CurrentHealth - amount, 0, MaxHealth);
        // Loads the same asset DataLoader filled, so its slider must already be set.
        ShipHealthStat healthdata = Resources.Load<ShipHealthStat>("ShipHealthStat");
        float NormalizedHealth = CurrentHealth / MaxHealth;

        healthdata.HealthChangeValue(NormalizedHealth);

        // Clamp returns exactly 0, so equality works: MaxHealth 100, health 30, damage 50 gives
        // ratio 0.
        if(NormalizedHealth == 0)
        {
            GameOver();
        }
    }

    public void GameOver()
    {
        Debug.Log("GAME OVER!");
    }
}
