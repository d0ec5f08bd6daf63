/*
 * Maps the four buy buttons to ShopMgr.Buy indices 0 to 3. The else-if chain allows at most one
 * purchase per frame, and the first pressed button in order wins.
 */
using UnityEngine;

public class ShopInput : MonoBehaviour
{
    void Update()
    {
        if (Input.GetButtonDown("BuyHealth"))
        {
            // Only this branch plays the upgrade sound.
            ShopMgr.ShopMgrInstance.Buy(0);
            // Buy returns nothing, so the sound plays even when the purchase is refused.
            AudioMgr.PotenziamentoPlay();
        }
        else if (Input.GetButtonDown("BuyCannon"))
        {
            ShopMgr.ShopMgrInstance.Buy(1);
        }
        else if (Input.GetButtonDown("BuyDodge"))
        {
            ShopMgr.ShopMgrInstance.Buy(2);
        }
        else if (Input.GetButtonDown("BuyEngine"))
        {
            ShopMgr.ShopMgrInstance.Buy(3);
        }
    }
}
