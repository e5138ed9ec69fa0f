/*
 * Sets GameManager.EyeClose from the eye-closure score of face 0: a score above 8 sets it and a
 * score below 8 clears it.
 */
using System.Collections.Generic;
using UnityEngine;
using Affdex;

public class GameListener3 : ImageResultsListener
{
    private float lastFacePosY;
    private float currentFacePosY;
    private int startCount = 10;
    private bool EyeClosing;

    public override void onFaceFound(float timestamp, int faceId)
    { Debug.Log("Found the face"); }
    public override void onFaceLost(float timestamp, int faceId)
    { Debug.Log("Lost the face"); }
    public override void onImageResults(Dictionary<int, Face> faces)
    {
        if (faces.Count > 0)
        {
            // A score of exactly 8 changes nothing, and with no face the flag keeps its value.
            // BirdHero clears the flag after each boost it gives.
            if (faces[0].Expressions[Expressions.EyeClosure] > 8)
            {
                GameManager._instance.EyeClose = true;
            }
            else if (faces[0].Expressions[Expressions.EyeClosure] < 8)
            {
                GameManager._instance.EyeClose = false;
            }

        }

    }

    void Start()
    {

    }

    void Update()
    {

    }
}
