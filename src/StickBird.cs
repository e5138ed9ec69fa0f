using DG.Tweening; 
using UnityEngine; 

/// <summary>
/// Moves left at 2 units per second and is destroyed once it passes x = -5.6.
/// </summary>
public class StickBird : MonoBehaviour { 
	private float speed = 2f; 
	private int score = 1;
	// Use this for initialization 
	void Start () { 
		
	} 
	
	// Update is called once per frame 
	void Update () { 
		transform.Translate (Vector3.left * speed * Time.deltaTime); 
		if (transform.position.x <= -5.6f) { 
			Destroy(gameObject); 
		} 
	} 
	
}
