/*
 * Drives the boat hero by head position. Update animates two sprite frames and starts the run on a
 * click. During Runing it eases the height toward a target taken from GameManager.YPosRatio and
 * tilts the boat by YMoveOffset. Height is clamped to ±3.7 without ending the game. Only an Enemy
 * trigger during Runing sets Finish, while any other trigger except Ground adds to the score.
 * Screen recording starts during the run and stops on the hit.
 */
using UnityEngine;

public class heroQST : MonoBehaviour
{
	private SpriteRenderer spriteRender;
	public Sprite[] BoatSprites;
	public float adjustVar = 0.01f;
	private Vector3 birdRotation = Vector3.zero;
	private float timer;
	public AudioSource source;
	public AudioClip dieClip;
	public AudioClip scoreClip;
	private int score = 1;
	public float hitTimer = 0.2f;
	public int frameCountPersconds = 10;
	// Start is called before the first frame update
	void Start()
	{
		spriteRender = GetComponent<SpriteRenderer>();
	}

	// Update is called once per frame
	void Update()
	{
		timer += Time.deltaTime;
		// At 10 frames per second each sprite shows for 0.1 s; at timer 0.35, frameTick is 3,
		// giving index 1.
		int frameTick = (int)(timer / (1.0f / frameCountPersconds));
		spriteRender.sprite = BoatSprites[frameTick % 2];


		if (WasTouchedOrClicked() && GameManager._instance.gameState != GameState.Finish)
		{

			GameManager._instance.gameState = GameState.Runing;

			if (GameObject.FindGameObjectWithTag("GameTip"))
			{
				GameObject.FindGameObjectWithTag("GameTip").SetActive(false);
			}
			if (GameObject.FindGameObjectWithTag("GameTapStart"))
			{
				GameObject.FindGameObjectWithTag("GameTapStart").SetActive(false);
			}
		}

		if (GameManager._instance.gameState == GameState.Runing)
		{
            // Clamps the shared offset on GameManager to ±6 in place; this method only compares it
            // against ±2 below.
            if (GameManager._instance.YMoveOffset>6)
            {
				GameManager._instance.YMoveOffset = 6;
			}
            else if (GameManager._instance.YMoveOffset<-6)
            {
				GameManager._instance.YMoveOffset = -6;
            }

			// The target y is 5 - 10*ratio, so ratio 0 maps to 5 and ratio 1 maps to -5, and ratio
			// 0.4375 gives 0.625. Lerping by 5*deltaTime closes about 8% of the remaining gap per
			// frame at 60 fps.
			float curveYPos = Mathf.Lerp(transform.position.y, 5-10 * GameManager._instance.YPosRatio, 5* Time.deltaTime);
			transform.position = new Vector3(transform.position.x, curveYPos, -1);



			// An offset above 2 tilts the boat toward +20 degrees and one below -2 toward -20,
			// both at rate 5. Otherwise it returns to level more slowly, at rate 1.5.
			if (GameManager._instance.YMoveOffset>2)
            {
				Quaternion targetAng = Quaternion.Euler(Vector3.forward * 20);
				transform.rotation = Quaternion.Slerp(transform.rotation, targetAng, Time.deltaTime*5);
			}
            else if(GameManager._instance.YMoveOffset < -2)
            {
				Quaternion targetAng = Quaternion.Euler(Vector3.back * 20);
				transform.rotation = Quaternion.Slerp(transform.rotation, targetAng, Time.deltaTime * 5);
			}
            else
            {
				Quaternion targetAng = Quaternion.Euler(0, 0, 0);
				transform.rotation = Quaternion.Slerp(transform.rotation, targetAng, Time.deltaTime*1.5f);
			}


			// Checked every frame of the run; the isRecording check keeps it to a single start.
			if (!ScreenCorder._instance.isRecording && GameManager._instance.isRecOn)
			{
				ScreenCorder._instance.StartRecording();
			}


			checkPosition();

		}
		else if (GameManager._instance.gameState == GameState.Continue)
		{
			if (GameObject.FindGameObjectWithTag("GameTip"))
			{
				GameObject.FindGameObjectWithTag("GameTip").SetActive(false);
			}
		}

	}
	private bool WasTouchedOrClicked()
	{
		if (Input.GetMouseButtonDown(0))
		{
			return true;
		}

		return false;
	}

	/// <summary>
	/// Only clamps the height; unlike the bird, leaving the band doesn't end the game. z is forced
	/// to -1.
	/// </summary>
	void checkPosition()
	{
		Vector3 pos = transform.position;
		float yPos = pos.y;
		if (yPos < -3.7f)
		{
			yPos = -3.7f;
		}
		if (yPos > 3.7f)
		{
			yPos = 3.7f;
		}
		transform.position = new Vector3(pos.x, yPos, -1);
	}

	public void OnTriggerEnter2D(Collider2D collider)
	{
		// The hit counts once, because later Enemy contacts come after Finish. The object is
		// destroyed 0.5 s later.
		if (collider.tag == "Enemy" && GameManager._instance.gameState == GameState.Runing)
		{
			
			if (UIControl.isSoundOn)
			{
				source.PlayOneShot(dieClip);
			}
			Destroy(this.gameObject, 0.5f);

			GameManager._instance.gameState = GameState.Finish;

			// Exceptions from stopping the recorder are swallowed, so the Finish state stays set.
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

		else if(collider.tag != "Ground" && collider.tag != "Enemy")
		{
			if (UIControl.isSoundOn)
			{
				source.PlayOneShot(scoreClip);
			}
			// Each trigger that is neither Ground nor Enemy adds 1.
			GameManager._instance.score += score;
		}
		
	}
}
