using DG.Tweening; 
using UnityEngine; 

/// <summary>
/// Falls at 1.5 units per second; it is destroyed by an x check, not by y.
/// </summary>
public class StickGame4 : MonoBehaviour { 
	float speed = 1.5f; 
	int score = 1;
	// Use this for initialization 
	void Start () { 
		
	} 
	
	// Update is called once per frame 
	void Update () { 
		transform.Translate (Vector3.down * speed * Time.deltaTime); 
		if (transform.position.x <= -5.6f) { 
			Destroy(gameObject); 
		} 
	} 
	
} 
