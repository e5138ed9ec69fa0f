using UnityEngine;



public class Stick : MonoBehaviour
{
	private float speed = 3f;
	private int score = 1;

	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{
		// Moves 3 units/s whatever the game state.
		transform.Translate(Vector3.left * speed * Time.deltaTime);
		// Removed once past x = -5.6.
		if (transform.position.x <= -5.6f)
		{
			Destroy(this.gameObject);
		}
	}

}
