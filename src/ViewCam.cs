using UnityEngine;
using Affdex;
using UnityEngine.UI;

/// <summary>
/// Sizes and turns the quad that shows the live camera (or video) image so the picture keeps its
/// aspect ratio and appears upright.
/// </summary>
public class ViewCam : MonoBehaviour
{
    public CameraInput cameraInput;
    public VideoFileInput movieInput;
    private void Start()
    {
        // Only run on platforms the face tracking supports.
        if (!AffdexUnityUtils.ValidPlatform())
            return;
        // Use the movieInput's texture if movieInput != null else get texture from the camera.
        var screenTexture = movieInput != null ? movieInput.Texture : cameraInput.Texture;
        // With no texture yet, the quad keeps its material and scale unchanged.
        if (screenTexture == null)
            return;
        // Display the texture's on the face texture(the mesh) .
        GetComponent<MeshRenderer>().material.mainTexture = screenTexture;

        float ratio;
        if (cameraInput != null)
        {
            // Turns the quad back by the camera's reported rotation, so a sensor mounted at 90
            // degrees still shows upright.
            float rotateZ = -cameraInput.videoRotationAngle;
            transform.rotation *= Quaternion.AngleAxis(rotateZ, Vector3.forward);
        }
        ratio = (float)screenTexture.width / screenTexture.height;
        // Portrait keeps width and stretches height. For example, 480x640 gives 0.75, so height
        // becomes width/0.75. Landscape 640x480 gives 1.333, so width becomes height*1.333.
        if (ratio < 1)
        {
            transform.localScale = new Vector3(this.transform.localScale.x, this.transform.localScale.x / ratio, 1);
        }
        else
        {
            transform.localScale = new Vector3(this.transform.localScale.y * ratio, this.transform.localScale.y, 1);
        }
    }
}
