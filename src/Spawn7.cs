using UnityEngine;

/// <summary>
/// Drops expression icons from above the screen every 2 to 4 s while the face game runs. The game
/// has no hero, so a tap here starts the run.
/// </summary>
public class Spawn7 : MonoBehaviour {
    /// <summary>
    /// Static copies let each icon pop up the ComeOn sprite without a reference to this object.
    /// </summary>
    public static SpriteRenderer ComeOnObj;
    public static Sprite[] ComeOnSprites;
    public SpriteRenderer myComeOnObj;
    public Sprite[] myComeOnSprites;
    public GameObject[] FacePrefabs;

    // Use this for initialization
    void Start () {
        ComeOnObj = myComeOnObj;
        ComeOnSprites = myComeOnSprites;
        // The popup stays hidden until an icon scores.
        ComeOnObj.transform.localScale = Vector3.zero;
        Invoke("createFace", 1f);
    }

    // Update is called once per frame
    void Update () {
        if (Input.GetMouseButtonDown(0)) {
            GameManager._instance.gameState = GameState.Runing;
            if (GameObject.FindGameObjectWithTag("GameTip")) {
                GameObject.FindGameObjectWithTag("GameTip").SetActive(false);
            }
            if (GameObject.FindGameObjectWithTag("GameTapStart")) {
                GameObject.FindGameObjectWithTag("GameTapStart").SetActive(false);
            }
        }
        if (GameManager._instance.gameState == GameState.Continue) {
            if (GameObject.FindGameObjectWithTag("GameTip")) {
                GameObject.FindGameObjectWithTag("GameTip").SetActive(false);
            }
        }
    }

    public void createFace() {
        if (GameManager._instance.gameState == GameState.Runing) {
            int ran = Random.Range(0, FacePrefabs.Length);
            Instantiate(FacePrefabs[ran], new Vector3(Random.Range(-2f, 2f), transform.position.y, -1f), Quaternion.identity);
        }
        // Integer Range, so the next icon comes after 2, 3 or 4 s.
        Invoke("createFace", Random.Range(2, 5));
    }
}
