/*
 * Moves the ship from the Horizontal and Vertical axes, scaled per axis by TranslationSpeed in
 * units per second, and clamps it to MinBounds..MaxBounds every frame. Assigning the Vector2 to
 * position sets z to 0.
 */
using UnityEngine;

public class SpaceshipController : MonoBehaviour
{
    public Vector2 TranslationSpeed;
    public Vector2 MinBounds;
    public Vector2 MaxBounds;



    private Vector2 newPosition;
    private Vector3 direction;

    private float x;
    private float y;

    private void Start()
    {
        newPosition = transform.position;
        direction = Vector3.zero;
        direction.x = 1;
    }

    private void Update()
    {
        // GetAxis returns -1..1, smoothed for keyboard input.
        x = Input.GetAxis("Horizontal") * TranslationSpeed.x;
        y = Input.GetAxis("Vertical") * TranslationSpeed.y;
        Translate(Time.deltaTime);
    }

    private void Translate(float dt)
    {
        newPosition.x = transform.position.x + x * dt;
        newPosition.y = transform.position.y + y * dt;
        // With MinBounds.x -8, x at -7.9, speed -5 and dt 0.05, the target is -8.15, which is
        // clamped to -8.
        if (newPosition.x < MinBounds.x)
        {
            newPosition.x = MinBounds.x;
        }
        else if (newPosition.x > MaxBounds.x)
        {
            newPosition.x = MaxBounds.x;
        }
        if (newPosition.y < MinBounds.y)
        {
            newPosition.y = MinBounds.y;
        }
        else if (newPosition.y > MaxBounds.y)
        {
            newPosition.y = MaxBounds.y;
        }
        transform.position = newPosition;
    }

}
