/*
 * While the game runs, spawns stickPrefab every stickRate seconds after a 4 s delay. Each stick
 * appears at this spawner's x, a random y from -1 to 2.4, and z = -1.
 */
using UnityEngine; 
 
public class Spawn3 : MonoBehaviour { 
	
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
			float y = Random.Range(-1f, 2.4f);
			Instantiate(stickPrefab, new Vector3(transform.position.x,y, -1f), Quaternion.identity); 
				
		}
	} 
} 
