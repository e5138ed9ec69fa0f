/*
 * Turns the head orientation of face 0 into a direction in GameManager.TurnFlag. Orientation x
 * maps to up or down, z maps to left or right, and anything near neutral maps to zero.
 */
using System.Collections.Generic;
using UnityEngine;
using Affdex;

public class GameListener : ImageResultsListener
{
    Vector3 lastFacePos = Vector3.zero;
    Vector3 currentFacePos = Vector3.zero;

    float via = 0.08f;
    int countflag = 8;

    public override void onFaceFound(float timestamp, int faceId)
    { Debug.Log("Found the face"); }
    public override void onFaceLost(float timestamp, int faceId)
    { Debug.Log("Lost the face"); }
    public override void onImageResults(Dictionary<int, Face> faces) {

        

        // When no face is reported, TurnFlag keeps its last value.
        if (faces.Count > 0)
        {
            // The checks run in order, so x wins over z: x 0.2 with z -0.1 gives (0,1,0). The
            // thresholds differ, 0.1 upward and -0.08 downward.
            if (faces[0].Measurements.Orientation.x > 0.1f)
            {
                
                GameManager._instance.TurnFlag = new Vector3(0, 1, 0);
                
            }
            else if (faces[0].Measurements.Orientation.x<-0.08f)
            {
                
                GameManager._instance.TurnFlag = new Vector3(0, -1, 0);
                
            }
            else if(faces[0].Measurements.Orientation.z < -0.05f)
            {
                // z below -0.05 gives +x and z above 0.05 gives -x. Small x and z together reset
                // the flag to zero.
                GameManager._instance.TurnFlag = new Vector3(1, 0, 0);
            }
            else if (faces[0].Measurements.Orientation.z > 0.05f)
            {
                GameManager._instance.TurnFlag = new Vector3(-1, 0, 0);
            }
            else
            {
                GameManager._instance.TurnFlag = Vector3.zero;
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
