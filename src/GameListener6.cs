/*
 * Maps face 0's brow expressions to GameManager.EmojiState, which HeroEmoji reads. Above 60,
 * BrowRaise gives 1 and BrowFurrow gives 2; otherwise the state is 0.
 */
using System.Collections.Generic; 
using UnityEngine; 
using UnityEngine.UI; 
using Affdex;


public class GameListener6 : ImageResultsListener 
{ 
   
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
        if (faces.Count > 0) 
        {
			float browraise = faces[0].Expressions[Expressions.BrowRaise];
			float browfurrow = faces[0].Expressions[Expressions.BrowFurrow];
			// BrowRaise is tested first, so it wins when both scores exceed 60.
			if (browraise > 60)
			{
				GameManager._instance.EmojiState = 1;


			}
			else if (browfurrow > 60)
			{
				GameManager._instance.EmojiState = 2;



			}
			
			else
			{
				GameManager._instance.EmojiState = 0;
			}
		}
	}
	
}
