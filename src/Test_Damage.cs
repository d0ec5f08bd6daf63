/*
 * Debug helper that points the ShipStatsData asset at the player's ShipStats and applies 10 damage
 * on each Space press.
 */
using UnityEngine;

public class Test_Damage : MonoBehaviour
{

    private ShipStatsData stats;
    void Start()
    {
        stats = Resources.Load<ShipStatsData>("ShipStatsData");
        stats.data.Ship = GameObject.FindGameObjectWithTag("Player").GetComponent<ShipStats>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Space))
        {
            stats.data.Ship.GetDamage(10.0f);
        }
    }
}
