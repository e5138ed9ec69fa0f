/*
 * During Runing, moves the ground left at 2.8 units per second in fixed steps and, once its local
 * x reaches -5, places it back at (13.9, -4, -1).
 */
using UnityEngine;

public class GroundMove : MonoBehaviour
{
	private float speed = 2.8f;

	void Start()
	{

	}
	private void FixedUpdate()
	{
		if (GameManager._instance.gameState == GameState.Runing)
		{
			transform.Translate(Vector3.left * speed * Time.deltaTime);
			if (transform.localPosition.x <= -5f)
			{
				transform.localPosition = new Vector3(13.9f, -4.0f, -1f);
			}
		}

	}
}
