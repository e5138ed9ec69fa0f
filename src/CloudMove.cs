/*
 * Moves the cloud left by 0.002 units each frame, so its speed depends on the frame rate, and
 * wraps it from x below -4 back to x 4 at z -0.9.
 */
using UnityEngine;

public class CloudMove : MonoBehaviour
{
    float xOffset;
    float xSpeed = 0.002f;

    void Start()
    {
        
    }

    void Update()
    {
        transform.Translate(new Vector3(-1 * xSpeed, 0, 0));
        if (gameObject.transform.position.x < -4)
        {
            gameObject.transform.position = new Vector3(4, transform.position.y, -0.9f);
        }
    }
}
