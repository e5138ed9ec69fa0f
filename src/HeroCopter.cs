/*
 * Player copter steered by head tilt. Update animates two sprites and starts the run on a click.
 * While the run lasts, it sets a constant horizontal velocity from GameManager.SwingTurnFlag,
 * which GameListener4 writes, clamps x, and starts recording if that is enabled. Hitting an Enemy
 * trigger ends the game; other triggers add a point.
 */
using UnityEngine; 
using DG.Tweening; 

public class HeroCopter : MonoBehaviour { 
	
	private SpriteRenderer spriteRender; 
	public Sprite[] CopterSprites; 
	public float adjustVar = 0.01f; 
	private float timer; 
	private int score = 1;
	public float hitTimer = 0.2f; 
    public int frameCountPersconds = 10;
    public Rigidbody2D body; 
    public AudioSource source; 
    public AudioClip dieClip; 
    public float VelocityPerJump = 2f; 
	
	void Start () { 
		spriteRender = GetComponent<SpriteRenderer>(); 
        body = this.gameObject.GetComponent<Rigidbody2D>(); 
    } 
	
	// Update is called once per frame 
	void Update () { 
		timer += Time.deltaTime; 
        // Alternates between sprites 0 and 1 every 1/frameCountPersconds seconds. At 10, timer
        // 0.25 gives 2.5, which truncates to 2, and 2 % 2 = 0; timer 0.35 gives 3 % 2 = 1.
        int index = (int)(timer/(1/(float)frameCountPersconds)) % 2; 
		spriteRender.sprite = CopterSprites[index]; 
		
		
		if (WasTouchedOrClicked () && GameManager._instance.gameState != GameState.Finish) { 
			// A click sets Runing in any state but Finish, and hides the start hints if they are
			// still active.
			GameManager._instance.gameState = GameState.Runing; 
			if (GameObject.FindGameObjectWithTag ("GameTip")) { 
				GameObject.FindGameObjectWithTag ("GameTip").SetActive (false); 
			} 
            
			if (GameObject.FindGameObjectWithTag("GameTapStart")) { 
				GameObject.FindGameObjectWithTag ("GameTapStart").SetActive (false); 
			} 
		} 
		

		
		
		
		
        if (GameManager._instance.gameState == GameState.Runing) { 
			
			BoostOnXAxis();
			
			checkPosition(); 
			
			
			// isRecording stops this from calling StartRecording again on later frames.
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
	
	
	
	bool WasTouchedOrClicked() { 
		if (Input.GetMouseButtonDown (0)) { 
			
			return true;
			
			
		} 
		return false; 
		
	} 
	
	private void BoostOnXAxis() { 
        
        if (!GameManager._instance.SwingTurnFlag) {  
            // Velocity is rewritten every frame, so y speed is always zero and x speed is exactly
            // ±VelocityPerJump; no momentum builds up.
            GetComponent<Rigidbody2D>().velocity = new Vector2(VelocityPerJump, 0);
            this.TurnRight();
        }
        else
        {
            GetComponent<Rigidbody2D>().velocity = new Vector2(-1 * VelocityPerJump, 0);
            this.TurnLeft();
        }
        
	} 
	
    public void TurnRight()
    {
        // The negative x scale mirrors the sprite to face right, and the -10 degree angle tilts
        // it.
        this.gameObject.transform.localScale = new Vector3(-0.2f, 0.2f, 1);
        transform.eulerAngles = new Vector3(0, 0, -10);
    }

    public void TurnLeft()
    {
        this.gameObject.transform.localScale = new Vector3(0.2f, 0.2f, 1);
        transform.eulerAngles = new Vector3(0, 0, 10);
    }
    
	
	/// <summary>
	/// Keeps x between -2.35 and 2.35 and pins z at -1; y is left as it is.
	/// </summary>
	private void checkPosition() { 
		
		Vector3 temp = transform.position; 
		float newXPos = temp.x; 
		
		if (newXPos < -2.35f) { 
			newXPos = -2.35f;
			
		} else if (newXPos > 2.35f) { 
			newXPos = 2.35f;
			
		} 
		transform.position = new Vector3(newXPos, temp.y, -1f); 
	} 
	
    public void OnTriggerEnter2D(Collider2D collider) { 
        if (collider.tag == "Enemy" && GameManager._instance.gameState == GameState.Runing) { 
            if (UIControl.isSoundOn) { 
                source.PlayOneShot(dieClip); 
            } 
            // The object lives for 0.2 s more, but Finish is set at once, so further Enemy hits in
            // that window do nothing.
            Destroy(this.gameObject, 0.2f); 
            GameManager._instance.gameState = GameState.Finish;
            // Any exception from the recorder is swallowed, and the game still ends in Finish.
            try {
                if (ScreenCorder._instance.isRecording && GameManager._instance.isRecOn) {
                    ScreenCorder._instance.StopRecording();

                }
            } catch {
            }
        } else if (collider.tag != "Enemy") {
            // Any trigger other than an Enemy adds a point.
            GameManager._instance.score += score; 
        } 
    } 

}
