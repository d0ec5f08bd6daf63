/*
 * Asset wrapping StatsData; HealthChangeValue writes a 0–1 ratio to its HealthUI fill.
 */
using UnityEngine;

[CreateAssetMenu]
public class ShipStatsData : ScriptableObject
{
    [SerializeField]
    public StatsData data;

    public void HealthChangeValue(float newRatio)
    {
        data.HealthUI.fillAmount = newRatio;
    }
}
