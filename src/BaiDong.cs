/*
 * Rocks the object about its starting angle: every 0.05 s Swing turns it one degree, counting up
 * to 20 and then down to -20, so it sweeps ±20 degrees in a 4 s cycle.
 */
using UnityEngine; 
using DG.Tweening; 

public class BaiDong : MonoBehaviour { 

	private int count;
	private bool isChange;
	// Use this for initialization 
	void Start () { 
		InvokeRepeating("Swing", 0f, 0.05f); 
	} 
	public void Swing() { 
		if (!isChange) { 
			count++; 
			isChange = count == 20 ? true : false; 
			gameObject.transform.Rotate (new Vector3 (0, 0, 1)); 
		} else { 
			count--; 
			isChange = count == -20 ? false : true; 
			gameObject.transform.Rotate (new Vector3 (0, 0, -1)); 
		} 
	} 
	// Update is called once per frame 
	void Update () { 
		
	} 
} 
