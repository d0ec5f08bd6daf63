/*
 * Serializable bundle of HUD references and the player's ShipStats. HealthUI's fill is both the
 * health bar and the shop's full-health check, and ShopMgr writes the price labels.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public struct StatsData
{
    public Slider HealtSlider;

    public Image HealthUI;
    public Image CannonUI;
    public Image ControlsUI;
    public Image MotorsUI;

    public Text HealthPriceUI;
    public Text CannonPriceUI;
    public Text ControlsPriceUI;
    public Text MotorsPriceUI;
    public Text ResourcesAmountUI;

    public ShipStats Ship;
}
