using UnityEngine; 

/// <summary>
/// Adds a point whenever an Enemy enters this trigger.
/// </summary>
public class ScoreTriger : MonoBehaviour {
    private int score = 1;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Enemy")
        {
            GameManager._instance.score += score;
        }
    }

}
