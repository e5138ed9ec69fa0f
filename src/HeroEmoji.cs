/*
 * Player emoji that steps up or down in response to brow expressions. While running, Update reads
 * GameManager.EmojiState, which GameListener6 sets. State 1 starts an upward step with sprite 1
 * and state 2 a downward step with sprite 2; otherwise sprite 0 shows when the emoji is idle.
 * isMoving allows one step at a time and is cleared when the tween ends. Touching an Enemy trigger
 * ends the run and zeroes StarNum.
 */
using UnityEngine; 
using DG.Tweening;

public class HeroEmoji : MonoBehaviour {

    private SpriteRenderer spriteRender; 
    public Sprite[] HeroSprites;
	public bool isMoving;
    float timer;
    bool isJumping;

	int score = 1;
	public float hitTimer = 0.2f; 
    public int frameCountPersconds = 10;
    public AudioSource source;
	/// <summary>
	/// Set in Start, together with scoreClip, so that Huan can play the score sound through this
	/// hero's source. It stays null until a HeroEmoji has started.
	/// </summary>
	public static AudioSource GlobalSource;
    public AudioClip moveClip;
    public AudioClip dieClip; 
    public AudioClip myscoreClip;
	public static AudioClip scoreClip;

    // Use this for initialization
    void Start () {
		spriteRender = GetComponent<SpriteRenderer>(); 
		scoreClip = myscoreClip;
		GlobalSource = source;
	} 
	
	// Update is called once per frame
	void Update () {

		if (WasTouchedOrClicked () && GameManager._instance.gameState != GameState.Finish) { 
			GameManager._instance.gameState = GameState.Runing; 
			if (GameObject.FindGameObjectWithTag ("GameTip")) { 
				GameObject.FindGameObjectWithTag ("GameTip").SetActive (false); 
			} 
            
			if (GameObject.FindGameObjectWithTag("GameTapStart")) { 
				GameObject.FindGameObjectWithTag ("GameTapStart").SetActive (false); 
			} 
		} 
		
        if (GameManager._instance.gameState == GameState.Runing) { 
			if (GameManager._instance.EmojiState == 1 && !isMoving) {
				spriteRender.sprite = HeroSprites[1];
				// isMoving is set before the step starts, so later frames cannot queue another
				// step while the tween runs.
				isMoving = true;
			MoveUpOnYAxis(true);

			}
			else if (GameManager._instance.EmojiState == 2 && !isMoving) {
				
				spriteRender.sprite = HeroSprites[2];
				isMoving = true;
				MoveUpOnYAxis(false);

			}
			else  {
				// While a step is in progress, the move sprite stays until the tween finishes.
				if(!isMoving)
					spriteRender.sprite = HeroSprites[0];

			}
			if (!ScreenCorder._instance.isRecording && GameManager._instance.isRecOn) 
			{ 
				
				ScreenCorder._instance.StartRecording(); 
				
			} 
			
		} else if (GameManager._instance.gameState == GameState.Continue) { 
			if (GameObject.FindGameObjectWithTag("GameTip")) { 
				GameObject.FindGameObjectWithTag("GameTip").SetActive(false); 
			} 
		} 


	} 
    bool WasTouchedOrClicked()
    {
        if (Input.GetMouseButtonDown(0))
        {

            return true;


        }
        return false;

    }

    /// <summary>
    /// Tweens localY by 1.2 units over 0.3 s with an InOutSine ease. Up is allowed only below y = 4
    /// and down only above -3. From 3.5, one step reaches 4.7 and further steps up are refused. A
    /// refused step clears isMoving at once, so the next state can act on the following frame.
    /// </summary>
    private void MoveUpOnYAxis(bool isUp)
    {
        if (isUp)
        {
            if (this.transform.localPosition.y < 4f)
            {
                if (UIControl.isSoundOn)
                {
                    this.source.PlayOneShot(this.moveClip);
                }
                transform.DOLocalMoveY(transform.localPosition.y + 1.2f, 0.3f).SetEase(Ease.InOutSine).OnComplete(() =>
                {
                    isMoving = false;
                }); ;
            }
            else
                isMoving = false;

        }
        else
        {
            if (this.transform.localPosition.y > -3f)
            {
                if (UIControl.isSoundOn)
                {
                    this.source.PlayOneShot(this.moveClip);
                }
                transform.DOLocalMoveY(transform.localPosition.y - 1.2f, 0.3f).SetEase(Ease.InOutSine).OnComplete(() =>
                {
                    isMoving = false;

                }); ;
            }
            else
                isMoving = false;
        }



    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.tag == "Enemy" && GameManager._instance.gameState == GameState.Runing)
        {
            if (UIControl.isSoundOn)
            {
                this.source.PlayOneShot(this.dieClip);
            }
            // Zeroes the star count that all Huan rings share.
            GameManager._instance.StarNum = 0;
            GameManager._instance.gameState = GameState.Finish;
            Destroy(this.gameObject, 0.5f);
			if (ScreenCorder._instance.isRecording && GameManager._instance.isRecOn) { 
				
				ScreenCorder._instance.StopRecording(); 
				
			} 
        }
       
    }

}
