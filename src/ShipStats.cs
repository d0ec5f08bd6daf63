/*
 * Ship health shown through StatsLoader's HealthUI image. GetDamage clamps health, sets the image
 * fill to the 0–1 ratio, and invokes OnGameOver at zero. RestoreHealth refills health, and every
 * enable resets it to MaxHealth.
 */
using UnityEngine;
using UnityEngine.Events;

public class ShipStats : MonoBehaviour
{
    public float DecSpeed;
    public float MaxHealth;

    [SerializeField] public UnityEvent OnGameOver;

    public StatsLoader loader;

    private float CurrentHealth;

    private void OnEnable()
    {
        CurrentHealth = MaxHealth;
    }

    public void RestoreHealth()
    {
        CurrentHealth = MaxHealth;
    }

    public void GetDamage(float amount)
    {
        CurrentHealth = Mathf.Clamp(CurrentHealth - amount, 0, MaxHealth);
        float NormalizedHealth = CurrentHealth / MaxHealth;

        // ShopMgr reads this fill to allow or refuse a repair, so the bar must track health.
        loader.statsdata.HealthUI.fillAmount = NormalizedHealth;

        if (NormalizedHealth == 0)
        {
            OnGameOver.Invoke();
        }
    }


    public void GameOver()
    {
        Debug.Log("GAME OVER!");
    }

    void Update()
    {
        float value = DecSpeed * Time.deltaTime;
    }
}
