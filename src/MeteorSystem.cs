/*
 * Spawns meteors from a pool made of its own children. Update advances a timer scaled by
 * TimingPerc. When the timer reaches SpawnTiming, it draws a new random interval, takes the first
 * inactive meteor, places it at a random height and enables it, then raises TimingPerc so that
 * later intervals elapse faster. The window the interval is drawn from slides down by 0.2 per
 * spawn and resets when it gets too small.
 */
using UnityEngine;

public class MeteorSystem : MonoBehaviour
{
    public float SpawnTiming;
    public float TimingPerc;
    private float currentTiming;

    public MeteorBehaviour[] Meteors;
    
    private float minSpawnTimer;
    private float maxSpawnTimer;

    void Start()
    {
        minSpawnTimer = 2.0f;
        maxSpawnTimer = 5.0f;
        SpawnTiming = Random.Range(minSpawnTimer, maxSpawnTimer);
        // The pool size is the child count, and each child must carry a MeteorBehaviour.
        Meteors = new MeteorBehaviour[transform.childCount];
        for (int i = 0; i < Meteors.Length; i++)
        {
            Meteors[i] = transform.GetChild(i).GetComponent<MeteorBehaviour>();
        }
    }

    void Update()
    {
        // TimingPerc scales the rate: at 0 nothing spawns, and at 2 an interval of 3 takes 1.5
        // seconds.
        currentTiming += TimingPerc * Time.deltaTime;
        if (currentTiming >= SpawnTiming)
        {
            // The window slides down, for example from 2–5 to 1.8–4.8; once either bound reaches
            // about 0.2, it jumps back to 2–5.
            minSpawnTimer -= 0.2f;
            maxSpawnTimer -= 0.2f;

            if (minSpawnTimer <= 0.2f || maxSpawnTimer <= 0.2f)
            {
                minSpawnTimer = 2.0f;
                maxSpawnTimer = 5.0f;
            }
            SpawnTiming = Random.Range(minSpawnTimer, maxSpawnTimer);
            if (SpawnTiming < 0.2f)
            {
                // The int overload of Random.Range excludes its upper bound, so this picks 4 or 5
                // and then 6 to 9.
                minSpawnTimer = Random.Range(4, 6);
                maxSpawnTimer = Random.Range(6, 10);
                SpawnTiming = Random.Range(minSpawnTimer, maxSpawnTimer);
            }
            // The timer resets before the pool lookup, so when every meteor is active the spawn is
            // skipped, a full new interval must pass, and TimingPerc is not raised.
            currentTiming = 0f;
            int index = GetFirst();
            if (index == -1) return;
            // X is 0 and y is in -10..10, both local to this system.
            RepositionMeteor(index, new Vector3(0, Random.Range(-10f, 10f), 0));
            ReactiveMeteor(index);

            TimingPerc += 0.05f;
        }
    }

    // Get The first deatcivated Meteor
    int GetFirst()
    {
        for (int i = 0; i < Meteors.Length; ++i)
        {
            if (Meteors[i].gameObject.activeInHierarchy == false)
                return i;
        }

        return -1;
    }

    public void RandomPrefab()
    {

    }

    public void RepositionMeteor(int index, Vector3 pos)
    {
        Meteors[index].transform.localPosition = pos;
    }

    public void ReactiveMeteor(int index)
    {
        Meteors[index].gameObject.SetActive(true);
    }
}
