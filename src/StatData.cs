/*
 * Serializable slider-and-ship pair held by ShipHealthStat and filled at runtime by DataLoader.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public struct StatData
{
    public Slider HealtSlider;
    public Ship Ship;
}
