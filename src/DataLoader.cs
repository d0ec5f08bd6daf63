/*
 * On Start, fills the shared ShipHealthStat asset with the scene's health slider and Ship, found
 * by the HealthUI and Player tags.
 */
using UnityEngine;
using UnityEngine.UI;

public class DataLoader : MonoBehaviour
{
    private ShipHealthStat data;

    void Start()
    {
        data = Resources.Load<ShipHealthStat>("ShipHealthStat");
        data.data.HealtSlider = GameObject.FindGameObjectWithTag("HealthUI").GetComponent<Slider>();
        data.data.Ship = GameObject.FindGameObjectWithTag("Player").GetComponent<Ship>();

    }
}
