using UnityEngine;

public class Spawn2 : MonoBehaviour
{
    public GameObject stickPrefab;
    public float stickRate = 4.0f;

    // Start is called before the first frame update
    void Start()
    {
        // First spawn after 3 s. stickRate is read only here, so later changes have no effect.
        InvokeRepeating("createStick", 3, stickRate);
    }

    void Update()
    {
        
    }

    public void createStick()
    {
        if(GameManager._instance.gameState == GameState.Runing)
        {
            // Height is random in [-1.6, 1.6).
            float y = Random.Range(-1.6f, 1.6f);
            // Spawns at the spawner's x with z = -1.
            Instantiate(stickPrefab, new Vector3(transform.position.x, y, -1), Quaternion.identity);
        }
    }
}
