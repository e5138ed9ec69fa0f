/*
 * While the game runs, sends a monster across one of seven lanes, waiting 2 to 4 seconds between
 * spawns.
 */
using UnityEngine; 
using DG.Tweening; 

public class Spawn6 : MonoBehaviour { 
    float[] PosY = { -3.1f, -1.9f, -0.7f, 0.5f, 1.7f, 2.9f, 4.1f};
	// Use this for initialization 
	void Start () {
        Invoke("createMonster", 1f);

    }
	
	public void createMonster() {
        if (GameManager._instance.gameState == GameState.Runing)
        {
            // ran picks both the prefab and its PosY lane, so MosterPrefabs needs at least seven
            // entries.
            int ran = Random.Range(0, 7);
            float ranDir = Random.Range(0, 2) == 1 ? 5 : -5;
            GameObject ins = Instantiate(MosterPrefabs[ran], new Vector3(ranDir, PosY[ran], -1.1f), Quaternion.identity);
            if (ranDir > 0)
            {
                // A monster that starts at x = 5 tweens to -5 over 10 s and is destroyed on
                // arrival; one starting at -5 crosses the other way.
                ins.transform.DOMoveX(-5, 10).SetEase(Ease.Linear).OnComplete(() => { Destroy(ins); });
            }
            else
            {
                // Prefabs 1, 2 and 5 are mirrored when they enter from the left.
                if (ran == 1 || ran == 2 || ran == 5)
                    ins.transform.localScale = new Vector3(-0.35f, 0.35f, 0);
                ins.transform.DOMoveX(5, 10).SetEase(Ease.Linear).OnComplete(() => { Destroy(ins); });
            }
        }
        // Integer Range(2,5) gives a delay of 2, 3 or 4 s, and the call is rescheduled whatever
        // the game state is.
        Invoke("createMonster", Random.Range(2, 5));

    }

    public GameObject[] MosterPrefabs;
} 
