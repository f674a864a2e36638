/*
 * Alternates day and night by fading the attached Light's intensity. After a wait of 300 /
 * worldSpeed seconds, intensity steps 0.0005 per frame toward 0.85 at night or 0 by day. Reaching
 * either end restarts the wait and switches isNight.
 */
using UnityEngine;

public class WorldTime : MonoBehaviour
{
    public int worldSpeed = 1;
    public bool isNight;
    public float timeLeft;
    public Light Sun;

    // Start is called before the first frame update
    void Start()
    {
        Sun = GetComponent<Light>();
        // With worldSpeed 2 the wait is 150 seconds. With 0, the integer is turned into a float,
        // so the division gives infinity and the fading never starts.
        timeLeft = 300f / worldSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        timeLeft -= Time.deltaTime;

        if (timeLeft < 0)
        {
            if (isNight && Sun.intensity < 0.85f)
            {
                // The step is per frame, not per second, so a full fade of 0.85 takes 1700 frames
                // whatever the frame rate.
                Sun.intensity += 0.0005f;
            }
            else if (!isNight && Sun.intensity > 0)
            {
                Sun.intensity -= 0.0005f;
            }

            if (Sun.intensity <= 0 || Sun.intensity >= 0.85f)
            {
                timeLeft = 300f / worldSpeed;
                isNight = !isNight;
            }
        }
    }
}
