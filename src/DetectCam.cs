/*
 * Asks the user for webcam permission at startup and stores whether it was granted in
 * UIControl.HasCamAuthor.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetectCam : MonoBehaviour
{
    void Start()
    {
        StartCoroutine(OpenCamera());
    }


    IEnumerator OpenCamera()
    {
        // Yielding the request suspends the coroutine until the user answers, so the checks below
        // see the final result.
        yield return Application.RequestUserAuthorization(UserAuthorization.WebCam);
        UIControl.HasCamAuthor = Application.HasUserAuthorization(UserAuthorization.WebCam);

        if (!Application.HasUserAuthorization(UserAuthorization.WebCam))
        {
            yield break;
        }

        WebCamDevice[] devices = WebCamTexture.devices;
    }
}
