/*
 * Every t seconds, starting after 1 s, spawns a random obstacle, but only while the game runs and
 * the player smiles. Each obstacle is parented under ObsParentObj.
 */
using UnityEngine; 

public class Spawn5 : MonoBehaviour { 
    float t = 5f;
    public GameObject Obs1Prefab;
    public GameObject Obs2Prefab;
    public GameObject ObsParentObj;
	// Use this for initialization 
	void Start () { 
        Invoke("createGround", 1f);

    } 

    // Update is called once per frame 
    void Update () { 
		
	} 
	
	public void createGround() { 
		if (GameManager._instance.gameState == GameState.Runing) {
			if (GameManager._instance.isSmiling) { 
				// Range(0,2) returns 0 or 1, so each prefab has an even chance.
				GameObject enemy = Instantiate(Random.Range(0,2)==1? Obs1Prefab: Obs2Prefab, new Vector3(transform.position.x, -1f,-0.5f), Quaternion.identity);
                enemy.transform.parent = ObsParentObj.transform;
            }
			
		}
        // Rescheduled on every call, so spawning resumes as soon as the conditions hold again.
        Invoke("createGround", t);
    } 
} 
