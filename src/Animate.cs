using UnityEngine;

public class Animate : MonoBehaviour
{
    public float travelSpeed = 10f;
    public float speed;
    public float amount;

    private void Update()
    {
        transform.position -= transform.right * travelSpeed * Time.deltaTime;

        // The tilt swings between -amount and +amount degrees on X; the Y angle is kept.
        transform.localRotation = Quaternion.Euler(Mathf.Sin(Time.time * speed) * amount, transform.localEulerAngles.y, 0);

        // Past ±200 on X the travel direction reverses, so the object oscillates between the two
        // limits.
        if (transform.position.x < -200f || transform.position.x > 200f)
        {
            travelSpeed *= -1;
        }
    }
}
