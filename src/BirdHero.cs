/*
 * Drives the flapping player. Update animates two sprite frames and starts the run on a mouse
 * click. During Runing, FixedUpdate makes the body dynamic and boosts it whenever GameManager
 * reports a closed eye, then clamps its height and tilts it. The eye flag is cleared here after
 * each boost. Leaving the height band or touching an Enemy trigger sets the state to Finish, and
 * any other trigger adds to GameManager's score. Outside Runing the body is made kinematic, so
 * gravity stops acting on it.
 */
using UnityEngine;

public class BirdHero : MonoBehaviour
{
    private SpriteRenderer spriteRender;
    public Sprite[] BirdSprites;
    public float VelocityPerJump = 3.0f;
    public float RotateUpSpeed = 1.0f;
    public float RotateDownSpeed = 1.0f;
    private Vector3 birdRotation = Vector3.zero;
    private float timer;
    public Rigidbody2D body;
    private int score = 1;
    public AudioSource source;
    public AudioClip clip1;
    public AudioClip clip2;
    public AudioClip scoreClip;
    public float hitTimer = 0.2f;
    public int frameCountPersconds = 3;
    // Start is called before the first frame update
    void Start()
    {
        spriteRender = GetComponent<SpriteRenderer>();
        body = gameObject.GetComponent<Rigidbody2D>();
        FirstEyeClose = false;
    }

    // Update is called once per frame
    void Update()
    {
        timer += Time.deltaTime;
        // Counts elapsed frame periods. With frameCountPersconds 3 each period is 0.333 s, so at
        // timer 1.0 frameTick is 3 and the index is 3 % 2 = 1. BirdSprites needs at least two
        // entries.
        int frameTick = (int)(timer / (1.0f / frameCountPersconds));
        spriteRender.sprite = BirdSprites[frameTick % 2];


        // A click outside Finish starts or resumes the run and hides the tip and tap-to-start
        // objects. A click never makes the bird jump; only the eye flag does.
        if (WasTouchedOrClicked() && GameManager._instance.gameState != GameState.Finish)
        {
            
            GameManager._instance.gameState = GameState.Runing;

            // FindGameObjectWithTag returns only active objects, so once these are hidden the
            // lookups return null and the branches are skipped.
            if (GameObject.FindGameObjectWithTag("GameTip"))
            {
                GameObject.FindGameObjectWithTag("GameTip").SetActive(false);
            }
            if (GameObject.FindGameObjectWithTag("GameTapStart"))
            {
                GameObject.FindGameObjectWithTag("GameTapStart").SetActive(false);
            }
        }

        if (GameManager._instance.gameState == GameState.Continue)
        {
            if (GameObject.FindGameObjectWithTag("GameTip"))
            {
                GameObject.FindGameObjectWithTag("GameTip").SetActive(false);
            }
        }

    }
    void BoostOnYAxis()
    {
        // Boosts only while falling or at rest, so triggers during a rise don't stack. The
        // velocity is replaced rather than added to, and x is zeroed.
        if (this.GetComponent<Rigidbody2D>().velocity.y <= 0.0f)
            this.GetComponent<Rigidbody2D>().velocity = new Vector2(0.0f, VelocityPerJump);
    }

    private bool WasTouchedOrClicked()
    {
        if (Input.GetMouseButtonDown(0))
        {
            return true;
        }

        return false;
    }

    enum FlappyYAxisTravelState
    {
        GoingUp,
        GoingDown,
    }
    FlappyYAxisTravelState flappyYAxisTravelState;

    /// <summary>
    /// Set on the first boost. The bird isn't tilted until then, so it stays level while waiting.
    /// </summary>
    private bool FirstEyeClose;
    private void FixedUpdate()
    {
        if (GameManager._instance.gameState == GameState.Runing)
        {
            if (GameManager._instance.EyeClose)
            {
                // The else branch below leaves the body kinematic whenever the state isn't Runing.
                // Only an eye closure makes it dynamic again, not the click that starts the run.
                if (body.bodyType == RigidbodyType2D.Kinematic)
                {
                    body.bodyType = RigidbodyType2D.Dynamic;
                }

                FirstEyeClose = true;
                // Clearing the flag consumes it, so each time the listener sets it the bird gets
                // one boost.
                GameManager._instance.EyeClose = false;
                BoostOnYAxis();




                if (UIControl.isSoundOn)
                {
                    source.PlayOneShot(clip1);
                }
            }

            checkPosition();



            // Runs each fixed step of a run with recording on; the isRecording check keeps it to a
            // single start.
            if(!ScreenCorder._instance.isRecording && GameManager._instance.isRecOn)
            {
                ScreenCorder._instance.StartRecording();
            }
            
        }
        else
        {
            // Covers waiting, Continue and Finish; a kinematic body is no longer pulled by
            // gravity.
            if(body.bodyType == RigidbodyType2D.Dynamic)
            {
                body.bodyType = RigidbodyType2D.Kinematic;
            }
        }
        if (GameManager._instance.gameState == GameState.Runing && FirstEyeClose)
        {
            FixFlappyRotation();
        }
    }

    void FixFlappyRotation()
    {
        // Zero vertical velocity counts as going down.
        if (body.velocity.y > 0)
            flappyYAxisTravelState = FlappyYAxisTravelState.GoingUp;
        else
            flappyYAxisTravelState = FlappyYAxisTravelState.GoingDown;

        float yValue = 0;

        switch (flappyYAxisTravelState)
        {
            case FlappyYAxisTravelState.GoingUp:
                // Each fixed step adds 6*RotateUpSpeed degrees while rising or -3*RotateDownSpeed
                // while falling, clamped to [-45, 20]. With both speeds at 1, a bird at 20 that
                // starts falling needs 22 steps to reach -45.
                yValue = 6 * RotateUpSpeed;
                break;
            case FlappyYAxisTravelState.GoingDown:
                yValue = -3 * RotateDownSpeed;
                break;
        }

        birdRotation = new Vector3(0, 0, Mathf.Clamp(birdRotation.z + yValue, -45.0f, 20.0f));

        transform.eulerAngles = birdRotation;
    }
    
    void checkPosition()
    {
        Vector3 pos = transform.position;
        float yPos = pos.y;
        // Touching either bound ends the game. The height is held at the edge and z is forced to
        // -1 every step.
        if (yPos < -3)
        {
            yPos = -3;
            GameManager._instance.gameState = GameState.Finish;
        }
        if (yPos > 4.61f)
        {
            yPos = 4.6f;
            GameManager._instance.gameState = GameState.Finish;
        }
        transform.position = new Vector3(pos.x, yPos, -1);
    }

    // 碰撞检测
    public void OnTriggerEnter2D(Collider2D collider)
    {
        // The Runing check makes the hit count once, because later Enemy contacts come after
        // Finish. The object is destroyed 0.4 s later.
        if (collider.tag == "Enemy" && GameManager._instance.gameState == GameState.Runing)
        {
            if (UIControl.isSoundOn)
            {
                source.PlayOneShot(clip2);
            }

            Destroy(this.gameObject, 0.4f);

            GameManager._instance.gameState = GameState.Finish;

            // Any exception from stopping the recorder is swallowed, so the Finish state set above
            // stays.
            try
            {
                if (ScreenCorder._instance.isRecording && GameManager._instance.isRecOn)
                {
                    ScreenCorder._instance.StopRecording();
                }
            }
            catch
            {

            }

                
        }
        else if (collider.tag != "Enemy")
        {
            // Reached for any non-Enemy tag whatever the game state; an Enemy contact outside
            // Runing does nothing.
            if (UIControl.isSoundOn)
            {
                source.PlayOneShot(scoreClip);
            }
            // Every trigger but an Enemy adds 1.
            GameManager._instance.score += score;
        }
    }

}
