/*
 * Sets GameManager.isSmiling from face 0's Smile score, with any score above 20 counting as a
 * smile. HeroSmile and Spawn5 read this flag.
 */
using Affdex;
using System.Collections.Generic; 
using UnityEngine; 
using UnityEngine.UI; 

public class GameListener5 : ImageResultsListener
{
    private bool FaceState = true; 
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
        // If no face is found, isSmiling keeps its previous value.
        if (faces.Count > 0) 
        { 
			if (faces[0].Expressions[Expressions.Smile] > 20f) { 
				
					GameManager._instance.isSmiling = true;
				
			} else {
					GameManager._instance.isSmiling = false;
			}
			
			 
            
			
        } 
    } 
}
