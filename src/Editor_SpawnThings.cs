/*
 * Runs in edit mode too. Ticking Do in the inspector makes the next Update clear the flag, destroy
 * all children, and instantiate Quantity fresh copies of Prefab under this transform. Spawn does
 * the same on call, adding the copies through AddOne.
 */
using System.Collections.Generic;
using UnityEngine;

[ExecuteInEditMode]
public class Editor_SpawnThings : MonoBehaviour
{
    public GameObject Prefab;
    public int Quantity;

    public bool Do;

    private List<GameObject> Objects;

    private void Start()
    {
        // Objects exists only after Start and tracks the instances spawned since then.
        Objects = new List<GameObject>();
    }

    private void Update()
    {
        if(Do)
        {
            Do = false;
            if (transform.childCount > 0)
            {
                Objects.Clear();
                // Goes backwards because each destroy shrinks childCount and shifts the later
                // indices down.
                for (int i = transform.childCount - 1; i >= 0; i--)
                {
                    // DestroyImmediate removes the child at once, in edit mode as well as play
                    // mode, so the new set replaces the old one within the same call.
                    DestroyImmediate(transform.GetChild(i).gameObject);
                }
            }

            for (int i = 0; i < Quantity; ++i)
            {
                Objects.Add(Instantiate(Prefab, transform));
            }
        }
    }

    public void Spawn ()
    {
        Do = false;
        if (transform.childCount > 0)
        {
            Objects.Clear();
            for (int i = transform.childCount - 1; i >= 0; i--)
            {
                DestroyImmediate(transform.GetChild(i).gameObject);
            }
        }

        for (int i = 0; i < Quantity; ++i)
        {
            AddOne();
        }
    }

    public void AddOne()
    {
        Objects.Add(Instantiate(Prefab, transform));
    }

}
