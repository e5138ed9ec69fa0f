using DG.Tweening; 
using UnityEngine; 

/// <summary>
/// Falls at 1.5 units per second and is destroyed once it passes y = -5.6.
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
		if (transform.position.y <= -5.6f) { 
			Destroy(gameObject); 
		} 
	} 
	
} 
