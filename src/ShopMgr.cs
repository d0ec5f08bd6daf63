using UnityEngine;

public class ShopMgr : MonoBehaviour
{
    public int currResources;
    public int HealthPrice;
    public int DodgePrice;
    public int EnginePrice;
    public int CannonPrice;

    public float BoughtMultiplier;
    public static ShopMgr ShopMgrInstance;
    public ScoreData scoreData;
    public StatsLoader loader;
    public ShipStats Ship;

    private void Start()
    {
        ShopMgrInstance = this;

        currResources = scoreData.Resources;
        loader.statsdata.HealthPriceUI.text = HealthPrice.ToString();
        // The label starts at 0 even though currResources was just loaded from scoreData.
        loader.statsdata.ResourcesAmountUI.text = 0.ToString();
    }

    /// <summary>
    /// Truncates toward zero, e.g. 15 × 1.5 = 22; a multiplier below 1 lowers the price.
    /// </summary>
    void IncreasePrice(ref int PriceToIncrease)
    {
        PriceToIncrease = (int) (PriceToIncrease * BoughtMultiplier);
    }

    public void Buy(int index)
    {
        // A full health bar blocks the purchase, so resources are never spent on a ship that needs
        // no repair.
        if(currResources < HealthPrice || loader.statsdata.HealthUI.fillAmount >= 1f)
        {
            return;
        }

        // Pays the current price before raising it for the next purchase.
        ReduceResources(HealthPrice);

        IncreasePrice(ref HealthPrice);
        Ship.RestoreHealth();
        loader.statsdata.HealthUI.fillAmount = 1f;
        loader.statsdata.HealthPriceUI.text = HealthPrice.ToString();
    }



    /// <summary>
    /// Keeps the shared asset and the on-screen counter in step after every change.
    /// </summary>
    public void UpdateResources()
    {
        scoreData.Resources = currResources;
        loader.statsdata.ResourcesAmountUI.text = currResources.ToString();
    }

    public void IncreaseResources(int amount)
    {
        currResources += amount;
        UpdateResources();
    }

    public void ReduceResources(int itemPrice)
    {
        currResources -= itemPrice;
        UpdateResources();
    }
}
