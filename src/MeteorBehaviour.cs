/*
 * Pooled meteor drifting along its negative right axis at Speed. Enabling shows the rock and hides
 * Resource, and SwitchActiveObjects flips them so the meteor becomes a pickup.
 */
using UnityEngine;

public class MeteorBehaviour : MonoBehaviour
{
    public float Speed;
    public Transform Resource;
    public Transform Meteorite;

    void OnEnable()
    {
        Meteorite.gameObject.SetActive(true);
        Resource.gameObject.SetActive(false);
    }

    void Update()
    {
        transform.position -= transform.right * Speed * Time.deltaTime;
    }

    public void SwitchActiveObjects()
    {
        Meteorite.gameObject.SetActive(false);
        Resource.gameObject.SetActive(true);
    }

}
