/*
 * Falling face card that scores when the player makes its expression. Each frame, Update copies
 * GameListener7's static face flags into twelve slots and tests the slot chosen by CurrentFace. On
 * a match, with the card below y = 4 and the game running, it plays a sound, adds 10 points, fades
 * the card and its score popup over 2 s, and pulses Spawn7.ComeOnObj. The card keeps falling at
 * 1.5 units per second and is destroyed at y = -5.6 or when the popup fade ends.
 */
using DG.Tweening;
using UnityEngine;

public class FacesController : MonoBehaviour {

    bool[] Expressions = new bool[12];
   
    public int CurrentFace;
    public GameObject addScore;
    public AudioSource source;
    public AudioClip ScoreClip;
    int score = 10;
    bool dead;
    float speed = 1.5f;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        Expressions[0] = GameListener7.ZuoNiu;
        Expressions[1] = GameListener7.YouNiu;
        Expressions[2] = GameListener7.MouthOpen && GameListener7.LeftEyeClose;
        Expressions[3] = GameListener7.MouthOpen && GameListener7.RightEyeClose;
        Expressions[4] = GameListener7.DiTou && !GameListener7.MouthOpen;
        Expressions[5] = GameListener7.TaiTou && !GameListener7.MouthOpen;
        Expressions[6] = GameListener7.MouthOpen;
        Expressions[7] = GameListener7.MouthOpen && GameListener7.ZuoWai;
        Expressions[8] = GameListener7.MouthOpen && GameListener7.YouWai;
        Expressions[9] = GameListener7.Smile;
        Expressions[10] = GameListener7.Sad;
        Expressions[11] = GameListener7.Normal;
        
        // CurrentFace is 1-based, from 1 to 12. dead makes a match count once, because the card
        // stays alive through its 2 s fade.
        if (Expressions[CurrentFace - 1] && !dead && transform.position.y < 4f&& GameManager._instance.gameState == GameState.Runing)
        {
            if (UIControl.isSoundOn)
            {
                source.PlayOneShot(ScoreClip);
            }
            dead = true;
            GameManager._instance.score += score;
            gameObject.GetComponent<SpriteRenderer>().DOColor(new Color(1,1,1,0),2);
            addScore.SetActive(true);
            addScore.transform.DOLocalMoveY(1.5f,2);
            addScore.GetComponent<SpriteRenderer>().DOColor(new Color(1, 1, 1, 0), 2).OnComplete(()=> { Destroy(gameObject); });
            // Integer Random.Range excludes the upper bound, so ran is 0, 1 or 2 and ComeOnSprites
            // needs three entries.
            int ran = Random.Range(0,3);
            Spawn7.ComeOnObj.sprite = Spawn7.ComeOnSprites[ran];
            // Grows to full size in 0.5 s, holds for 0.2 s, then shrinks to nothing in 0.2 s.
            Spawn7.ComeOnObj.transform.DOScale(Vector3.one,0.5f).OnComplete(() => { Spawn7.ComeOnObj.transform.DOScale(Vector3.one, 0.2f).OnComplete(() =>
            { Spawn7.ComeOnObj.transform.DOScale(Vector3.zero, 0.2f); }); });
            for (int i = 0; i < Expressions.Length; i++)
            {
                Expressions[i] = false;
            }
        }
        transform.Translate(Vector3.down * speed * Time.deltaTime);
        if (transform.position.y <= -5.6f)
        {
            Destroy(gameObject);
        }
    }
}
