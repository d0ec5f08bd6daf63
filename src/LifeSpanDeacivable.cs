/*
 * Deactivates its object once MaxLifeSpan seconds of scaled time pass; OnDisable resets the timer
 * for reuse.
 */
using UnityEngine;

public class LifeSpanDeacivable : MonoBehaviour
{
    public float MaxLifeSpan;
    private float currentLifeSpan;

    void Update()
    {
        currentLifeSpan += Time.deltaTime;

        if(currentLifeSpan >= MaxLifeSpan)
        {
            gameObject.SetActive(false);
        }

    }

    private void OnDisable()
    {
        currentLifeSpan = 0f;
    }
}
