/*
 * Scrolls the object down at moveSpeed units per second and, once its y reaches -8.52, moves it up
 * by 17.04 so the scroll repeats.
 */
using UnityEngine;

public class BackgroundTransform : MonoBehaviour
{
    /// <summary>
    /// Static, so one value sets the speed for every instance.
    /// </summary>
    public static float moveSpeed = 2.0f;

    void Update()
    {
        transform.Translate(Vector3.down * moveSpeed * Time.deltaTime);
        Vector3 pos = transform.position;
        if (pos.y <= -8.52f)
        {
            transform.position = new Vector3(pos.x, pos.y + 17.04f, pos.z);
        }

    }
}
