using UnityEngine; 

/// <summary>
/// Scrolls downward at 1.5 units per second, but only while the game is running.
/// </summary>
public class GroundDown : MonoBehaviour { 
    private float speed = 1.5f; 
    // Use this for initialization 
    void Start () { 
		
	} 
	
	// Update is called once per frame 
	void Update () { 
        if (GameManager._instance.gameState == GameState.Runing) { 
            transform.Translate(Vector3.down * speed * Time.deltaTime); 
        } 
        if (transform.position.y <= -8f) { 
            Destroy(gameObject); 
        } 
	} 
} 
