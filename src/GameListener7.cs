using System.Collections.Generic;
using UnityEngine;
using Affdex;

/// <summary>
/// Turns the face into the expression flags that the falling icons of the face game read.
/// </summary>
public class GameListener7 : ImageResultsListener
{
    public static bool TaiTou;
    public static bool DiTou;
    public static bool ZuoWai;
    public static bool YouWai;
    public static bool ZuoNiu;
    public static bool YouNiu;
    public static bool MouthOpen;
    public static bool LeftEyeClose;
    public static bool RightEyeClose;
    public static bool Smile;
    public static bool Sad;
    public static bool Normal;

    public override void onFaceFound(float timestamp, int faceId)
    { Debug.Log("Found the face"); }
    public override void onFaceLost(float timestamp, int faceId)
    { Debug.Log("Lost the face"); }
    public override void onImageResults(Dictionary<int, Face> faces)
    {
        // With no face in view, the flags keep their last values.
        if (faces.Count > 0)
        {
            Vector3 orientation = faces[0].Measurements.Orientation;
            Dictionary<Expressions, float> expressions = faces[0].Expressions;
            // Head up and down use GameListener's uneven thresholds, and left and right its ±0.05.
            TaiTou = orientation.x > 0.1f;
            DiTou = orientation.x < -0.08f;
            ZuoWai = orientation.z > 0.05f;
            YouWai = orientation.z < -0.05f;
            ZuoNiu = orientation.y > 0.1f;
            YouNiu = orientation.y < -0.1f;
            MouthOpen = expressions[Expressions.MouthOpen] > 20;
            // The SDK gives one closure score for both eyes; 8 is GameListener3's threshold.
            LeftEyeClose = expressions[Expressions.EyeClosure] > 8;
            RightEyeClose = LeftEyeClose;
            Smile = expressions[Expressions.Smile] > 20;
            Sad = expressions[Expressions.LipCornerDepressor] > 20;
            Normal = !(TaiTou || DiTou || ZuoWai || YouWai || ZuoNiu || YouNiu || MouthOpen || LeftEyeClose || Smile || Sad);
        }
    }
}
