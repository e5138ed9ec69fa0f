using UnityEngine; 

/// <summary>
/// A ground tile that scrolls left only while the player smiles during a run.
/// </summary>
public class Ground5 : MonoBehaviour {
    private float speed = 2f;
    private int score = 1;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if(GameManager._instance.gameState == GameState.Runing) {
			if (GameManager._instance.isSmiling) { 
				
					transform.Translate(Vector3.left * speed * Time.deltaTime);

				// Past x = -5.95 the tile jumps back to x = 7.5, so tiles cycle instead of being
				// created anew.
				if(transform.position.x <= -5.95f)
				{
					transform.position = new Vector3(7.5f, -4.3f, -1.5f);
				}

			}
        }
	}
}
