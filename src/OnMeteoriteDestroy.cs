/*
 * Handles trigger hits on a meteor's rock. The player takes DamageAmount through ShipStats and the
 * whole parent meteor is disabled. A bullet turns the rock into its resource pickup and is itself
 * disabled back into its pool.
 */
using UnityEngine;

public class OnMeteoriteDestroy : MonoBehaviour
{
    public float DamageAmount;
    private void OnTriggerEnter2D(Collider2D collider)
    {
        switch(collider.tag)
        {
            case "Player":
                    collider.GetComponent<ShipStats>().GetDamage(DamageAmount);
                    AudioMgr.Impatto_AsteroidiPlay();
                    // Disabling the parent returns the meteor to MeteorSystem's pool.
                    transform.parent.gameObject.SetActive(false);
                break;
            case "Bullet":
                SwitchObjects();
                    AudioMgr.Impatto_AsteroidiPlay();
                    collider.gameObject.SetActive(false);
                break;
        }
    }

    public void SwitchObjects()
    {
        transform.parent.GetComponent<MeteorBehaviour>().SwitchActiveObjects();
    }
}
