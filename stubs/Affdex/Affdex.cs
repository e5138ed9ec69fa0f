// Stand-in for the Affdex face SDK: the listener base class, the face results that the listeners
// read and the camera and video inputs. There is no detector: the host hands in face results.
using System.Collections.Generic;
using UnityEngine;

namespace Affdex
{
    public abstract class ImageResultsListener : MonoBehaviour
    {
        public abstract void onFaceFound(float timestamp, int faceId);

        public abstract void onFaceLost(float timestamp, int faceId);

        public abstract void onImageResults(Dictionary<int, Face> faces);
    }

    /// <summary>Expression scores, 0 to 100.</summary>
    public enum Expressions { Smile, BrowRaise, BrowFurrow, EyeClosure, MouthOpen, LipCornerDepressor }

    public struct FeaturePoint
    {
        public float x, y;
    }

    public class Measurements
    {
        /// <summary>Head pitch (x), yaw (y) and roll (z).</summary>
        public Vector3 Orientation;
    }

    public class Face
    {
        public Measurements Measurements = new Measurements();
        public FeaturePoint[] FeaturePoints = new FeaturePoint[34];
        public Dictionary<Expressions, float> Expressions = new Dictionary<Expressions, float>();

        public Face()
        {
            foreach (Expressions expression in System.Enum.GetValues(typeof(Expressions))) Expressions[expression] = 0;
        }
    }

    /// <summary>The device camera, as a WebCamTexture made in Awake.</summary>
    public class CameraInput : MonoBehaviour
    {
        WebCamTexture texture;

        public Texture Texture { get { return texture; } }

        public int videoRotationAngle { get { return texture.videoRotationAngle; } }

        void Awake() { texture = new WebCamTexture(); }
    }

    public class VideoFileInput : MonoBehaviour
    {
        public Texture Texture;
    }

    public static class AffdexUnityUtils
    {
        /// <summary>The stand-in runs wherever the host does.</summary>
        public static bool ValidPlatform() { return true; }
    }
}
