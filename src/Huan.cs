/*
 * Rotating ring that can hold a star. GameManager.StarNum is shared by every ring, so a star
 * appears only when none is counted. Entering the ring collects an active star for one point and
 * shows the highlight until the player leaves.
 */
using UnityEngine; 

public class Huan : MonoBehaviour {
    private GameObject HuanBg;
    private GameObject star;
    private bool isStarActive;
    private bool PlayerHere;
	// Use this for initialization
	void Start () {
        // Needs sibling objects named huanbg and star under the same parent.
        HuanBg = this.transform.parent.transform.Find("huanbg").gameObject;
        star = this.transform.parent.transform.Find("star").gameObject;
        PlayerHere = false;
    }
	
	// Update is called once per frame
	void Update () {
        this.gameObject.transform.Rotate(new Vector3(0,0, -1));

        // Range(1,200) yields 1 to 199, so each frame has a 1 in 199 chance, but only while no
        // star is out and the player is not inside.
        if (Random.Range(1,200) == 10 && GameManager._instance.StarNum == 0 && !PlayerHere) {
            star.SetActive(true);
            isStarActive = true;
            GameManager._instance.StarNum ++;
       }
        // If two rings show stars in the same frame, StarNum reaches 2 and is reset to 0.
        if (GameManager._instance.StarNum > 1) {
            GameManager._instance.StarNum = 0;
        }
    }
    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            if (isStarActive) {
                if (UIControl.isSoundOn)
                {
                    HeroEmoji.GlobalSource.PlayOneShot(HeroEmoji.scoreClip);
                }
                star.SetActive(false);
                isStarActive = false;
                GameManager._instance.StarNum --;
                
                GameManager._instance.score += score;
            }
            PlayerHere = true;
            HuanBg.SetActive(true);
        }

    }
    public void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.tag == "Player")
        {
            HuanBg.SetActive(false);
            PlayerHere = false;
        }
    }

    private int score = 1;
}
