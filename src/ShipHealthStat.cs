/*
 * Asset pairing a health slider with a ship; HealthChangeValue sets the slider to a 0–1 ratio.
 */
using UnityEngine;
using UnityEngine.UI;

[CreateAssetMenu]
public class ShipHealthStat : ScriptableObject
{
    [SerializeField]
    public StatData data;

    public void HealthChangeValue(float newRatio)
    {
        data.HealtSlider.value = newRatio;
    }
}
