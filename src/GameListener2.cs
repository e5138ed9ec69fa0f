/*
 * Turns the vertical position of feature point 14 of face 0 into GameManager.YMoveOffset, its
 * change since the last result, and YPosRatio, the position divided by 640.
 */
using System.Collections.Generic;
using UnityEngine;
using Affdex;

public class GameListener2 : ImageResultsListener
{
	private float lastFacePosY;
	private float currentFacePosY;
	private int startCount = 10;

	public override void onFaceFound(float timestamp, int faceId)
	{ Debug.Log("Found the face"); }
	public override void onFaceLost(float timestamp, int faceId)
	{ Debug.Log("Lost the face"); }
	public override void onImageResults(Dictionary<int, Face> faces)
	{
		if (faces.Count > 0)
		{
			currentFacePosY = faces[0].FeaturePoints[14].y;
			// The first 10 results that contain a face only record lastFacePosY and report a zero
			// offset.
			if (startCount>0)
            {
				GameManager._instance.YMoveOffset = 0;
				startCount--;
            }
            else
            {
				// The offset is positive when the point moves to a smaller y: from 300 to 280
				// gives an offset of 20 and a ratio of 0.4375.
				GameManager._instance.YMoveOffset = lastFacePosY - currentFacePosY;
				GameManager._instance.YPosRatio = currentFacePosY / 640;
			}
			lastFacePosY = currentFacePosY;
		}

	}

	void Start()
	{

	}

	void Update()
	{

	}
}
