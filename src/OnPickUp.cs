/*
 * On player contact, adds ResourceGain through the ShopMgr instance, hides this pickup and plays
 * the pickup sound.
 */
using UnityEngine;

public class OnPickUp : MonoBehaviour
{
    public int ResourceGain;

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.CompareTag("Player"))
        {
            ShopMgr.ShopMgrInstance.IncreaseResources(ResourceGain);
            gameObject.SetActive(false);
            AudioMgr.Acquisizione_oggettoPlay();
        }
    }
}
