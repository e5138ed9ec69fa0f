/*
 * Affdex listener that turns the tilt of face 0 into GameManager.SwingTurnFlag: a positive z
 * orientation sets it true and anything else sets it false. HeroCopter reads the flag to pick its
 * direction.
 */
using System.Collections.Generic; 
using UnityEngine; 
using UnityEngine.UI; 
using Affdex;


public class GameListener4 : ImageResultsListener 
{ 
	private int startCount = 10;
    private float lastFacePosY; 
    private float currentFacePosY;
	private bool EyeClosing;

    public override void onFaceFound(float timestamp, int faceId) 
    { 
        Debug.Log("Found the face"); 
    } 
    public override void onFaceLost(float timestamp, int faceId) 
    { 
        Debug.Log("Lost the face"); 
    } 
    public override void onImageResults(Dictionary<int, Face> faces) 
    { 
        // If no face is found, the flag keeps its last value.
        if (faces.Count > 0) 
        {
			if (faces[0].Measurements.Orientation.z > 0f)
			{
				GameManager._instance.SwingTurnFlag = true;
			}
			else
			{
				GameManager._instance.SwingTurnFlag = false;
			}
		}
	}
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
