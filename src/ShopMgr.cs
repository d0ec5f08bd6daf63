/*
 * Runs the shop. It holds the current resources, mirrors them into ScoreData and the resources
 * label, and sells four upgrades whose prices grow by BoughtMultiplier after each purchase. Start
 * registers the static instance that pickups and ShopInput call, and seeds resources from
 * ScoreData. Buy picks a price field and label by index, refuses when resources are short or
 * health is full, then spends, raises the price and, for health, refills the ship and its bar.
 */
using UnityEngine;
using UnityEngine.UI;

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
        // The resources label starts at 0 whatever currResources was loaded.
        loader.statsdata.ResourcesAmountUI.text = 0.ToString();
    }

    void IncreasePrice(ref int PriceToIncrease)
    {
        // The int cast truncates: with multiplier 1.5, a price goes 10 to 15 to 22.
        PriceToIncrease = (int) (PriceToIncrease * BoughtMultiplier);
    }

    /// <summary>
    /// index: 0 health, 1 cannon, 2 dodge, 3 engine, each with its own price and price label.
    /// </summary>
    public void Buy(int index)
    {
        // A ref local aliases the chosen field, so IncreasePrice updates that field itself. Any
        // index other than 1, 2 or 3 uses the health price and label, but only index 0 gets the
        // full-bar check and the repair.
        ref int price = ref index == 1 ? ref CannonPrice : ref index == 2 ? ref DodgePrice
            : ref index == 3 ? ref EnginePrice : ref HealthPrice;
        Text priceUI = index == 1 ? loader.statsdata.CannonPriceUI : index == 2 ? loader.statsdata.ControlsPriceUI
            : index == 3 ? loader.statsdata.MotorsPriceUI : loader.statsdata.HealthPriceUI;
        // A full health bar blocks a repair, so resources are never spent on a ship that needs
        // no repair.
        if(currResources < price || index == 0 && loader.statsdata.HealthUI.fillAmount >= 1f)
        {
            return;
        }

        // The old price is paid before it rises: with 30 resources, price 20 and multiplier 1.5,
        // resources become 10 and the label shows 30.
        ReduceResources(price);

        IncreasePrice(ref price);
        if (index == 0)
        {
            Ship.RestoreHealth();
            // RestoreHealth does not touch the UI, so the fill is reset here to keep the full-bar
            // check accurate.
            loader.statsdata.HealthUI.fillAmount = 1f;
        }
        priceUI.text = price.ToString();
    }



    /// <summary>
    /// Writes to the shared ScoreData asset and refreshes the label on every change.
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
