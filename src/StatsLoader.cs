/*
 * Finds the UI container and the player, caches the ShipStats, health image and its price label
 * into statsdata, and zeroes the score asset's resources and score.
 */
using UnityEngine;
using UnityEngine.UI;

public class StatsLoader : MonoBehaviour
{
    public StatsData statsdata;
    public ScoreData scoredata;

    /// <summary>
    /// Awake runs before any Start, such as ShopMgr's, that reads these references.
    /// </summary>
    void Awake()
    {
        var Container = GameObject.FindGameObjectWithTag("UI").transform.GetChild(0);

        statsdata.Ship = GameObject.FindGameObjectWithTag("Player").GetComponent<ShipStats>();

        // Fixed paths: the health image is the UI container's first child, and its price label is
        // the image's third child.
        statsdata.HealthUI = Container.transform.GetChild(0).GetComponent<Image>();
        statsdata.HealthPriceUI = statsdata.HealthUI.transform.GetChild(2).GetComponent<Text>();

        scoredata.Resources = 0;
        scoredata.Score = 0;
    }

}
