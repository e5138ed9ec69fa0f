/*
 * Player that spins while the user smiles. Update alternates two sprites, taken from HeroSprites1
 * when GameManager.isSmiling is set by GameListener5 and from HeroSprites2 otherwise. It starts
 * the run on a click, and while running it spins the hero and starts recording. A physical
 * collision with an Enemy ends the run; touching Ground clears isJumping.
 */
using UnityEngine; 
using DG.Tweening;

public class HeroSmile : MonoBehaviour {

    private SpriteRenderer spriteRender; 
    public Sprite[] HeroSprites1;
    public Sprite[] HeroSprites2;
    private float timer;
    private bool isJumping;

    private int score = 1;
    public float hitTimer = 0.2f; 
    public int frameCountPersconds = 10;
    public Rigidbody2D body; 
    public AudioSource source; 
    public AudioClip dieClip; 

    // Use this for initialization
    void Start () {
		spriteRender = GetComponent<SpriteRenderer>(); 
        body = this.gameObject.GetComponent<Rigidbody2D>(); 
    } 
	
	// Update is called once per frame
	void Update ()
    {
        timer += Time.deltaTime; 
        // The same two-frame timer as the other heroes: at 10 frames per second, the index flips
        // every 0.1 s.
        int index = (int)(timer/(1/(float)frameCountPersconds)) % 2;
        if (GameManager._instance.isSmiling) {
            spriteRender.sprite = HeroSprites1[index];
        }
        else {
            spriteRender.sprite = HeroSprites2[index];
        }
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
            if (GameManager._instance.isSmiling) {
                // Turns 15 degrees per frame rather than per second, so the spin speed follows the
                // frame rate.
                this.gameObject.transform.Rotate(new Vector3(0,0,-15));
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

    private void BoostOnYAxis()
    {
        
    }
   
   /// <summary>
   /// Clamps x to the range -2.35 to 2.35 and pins z at -1, leaving y unchanged.
   /// </summary>
   private void checkPosition()
    {

        Vector3 temp = transform.position;
        float newXPos = temp.x;

        if (newXPos < -2.35f)
        {
            newXPos = -2.35f;

        }
        else if (newXPos > 2.35f)
        {
            newXPos = 2.35f;

        }
        transform.position = new Vector3(newXPos, temp.y, -1f);
    }
	
    /// <summary>
    /// This is a collision callback, not a trigger callback, so it fires only for contacts between
    /// non-trigger colliders.
    /// </summary>
    public void OnCollisionEnter2D(Collision2D collider)
    {
        if (collider.gameObject.tag == "Enemy" && GameManager._instance.gameState == GameState.Runing)
        {
            if (UIControl.isSoundOn)
            {
                this.source.PlayOneShot(this.dieClip);
            }
			GameManager._instance.gameState = GameState.Finish;
            Destroy(this.gameObject, 0.5f);
			// Exceptions from the recorder are ignored, so the Finish state stays set.
			try {
                if (ScreenCorder._instance.isRecording && GameManager._instance.isRecOn) {
                    ScreenCorder._instance.StopRecording();

                }
            } catch {
            }
        }
        else if (collider.gameObject.tag == "Ground")
        {
            isJumping = false;
        }
    }

}
