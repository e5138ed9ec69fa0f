/*
 * While the game runs, spawns stickPrefab every stickRate seconds after a 4 s delay. Each stick
 * appears at a random x from -0.85 to 0.7, at this spawner's y, and at z = -1.
 */
using UnityEngine; 

public class Spawn4 : MonoBehaviour { 
	
	public GameObject stickPrefab; 
	public float stickRate = 4f;
	void Start () { 
		
		InvokeRepeating("createStick", 4f, stickRate); 
	} 
	

	// Update is called once per frame 
	void Update () { 
		
	} 
	
	public void createStick() { 
		if (GameManager._instance.gameState == GameState.Runing) {
			float x = Random.Range(-0.85f, 0.7f);
			Instantiate(stickPrefab, new Vector3(x,transform.position.y, -1f), Quaternion.identity); 
				
		}
	} 
} 
