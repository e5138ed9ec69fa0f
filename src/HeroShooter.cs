using UnityEngine;

/// <summary>
/// Player of the shooting game: a click starts the run and the gun, head turns move it, and an
/// Enemy trigger ends the game.
/// </summary>
public class HeroShooter : MonoBehaviour {

	public Gun gun;
	public float speed = 1.5f;
	public AudioSource source;
	public AudioClip dieClip;

	// Update is called once per frame
	void Update () {
		if (WasTouchedOrClicked () && GameManager._instance.gameState != GameState.Finish) {
			// Only the click that starts a run opens fire; a second openFire doubles the schedule.
			if (GameManager._instance.gameState != GameState.Runing) {
				gun.openFire ();
			}
			GameManager._instance.gameState = GameState.Runing;
			if (GameObject.FindGameObjectWithTag ("GameTip")) {
				GameObject.FindGameObjectWithTag ("GameTip").SetActive (false);
			}
			if (GameObject.FindGameObjectWithTag ("GameTapStart")) {
				GameObject.FindGameObjectWithTag ("GameTapStart").SetActive (false);
			}
		}

		if (GameManager._instance.gameState == GameState.Runing) {
			// TurnFlag is a unit step up, down, left or right, or zero in the dead zone.
			transform.Translate (GameManager._instance.TurnFlag * speed * Time.deltaTime);
			checkPosition ();
			if (!ScreenCorder._instance.isRecording && GameManager._instance.isRecOn) {
				ScreenCorder._instance.StartRecording ();
			}
		} else if (GameManager._instance.gameState == GameState.Continue) {
			if (GameObject.FindGameObjectWithTag ("GameTip")) {
				GameObject.FindGameObjectWithTag ("GameTip").SetActive (false);
			}
		}
	}

	bool WasTouchedOrClicked () {
		return Input.GetMouseButtonDown (0);
	}

	/// <summary>
	/// Clamps x to [-2.35, 2.35] and y to [-3.7, 3.7], and pins z at -1.
	/// </summary>
	private void checkPosition () {
		Vector3 temp = transform.position;
		transform.position = new Vector3 (Mathf.Clamp (temp.x, -2.35f, 2.35f), Mathf.Clamp (temp.y, -3.7f, 3.7f), -1f);
	}

	public void OnTriggerEnter2D (Collider2D collider) {
		if (collider.tag == "Enemy" && GameManager._instance.gameState == GameState.Runing) {
			if (UIControl.isSoundOn) {
				source.PlayOneShot (dieClip);
			}
			GameManager._instance.gameState = GameState.Finish;
			gun.stopFire ();
			// The 0.5 s delay lets the die clip play.
			Destroy (this.gameObject, 0.5f);
			try {
				if (ScreenCorder._instance.isRecording && GameManager._instance.isRecOn) {
					ScreenCorder._instance.StopRecording ();
				}
			} catch {
			}
		}
	}
}
