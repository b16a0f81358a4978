/*
 * Sends JSON over HTTP POST from a persistent object; a coroutine waits for each request, then
 * passes it to subscribers of the static PostRequestReturned event.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Networking;

public class TutorialManagerWebHandler : MonoBehaviour
{
    public delegate void HandlePostResponse(UnityWebRequest request);
    public static event HandlePostResponse PostRequestReturned;
    void Awake()
    {
        // Survives scene loads, so in-flight request coroutines keep running.
        DontDestroyOnLoad(transform.gameObject);
    }

    public void PostJson(string url, string json)
    {
        UnityWebRequest www = new UnityWebRequest(url, "POST");
        byte[] bodyRaw = System.Text.Encoding.UTF8.GetBytes(json);
        www.uploadHandler = new UploadHandlerRaw(bodyRaw);
        www.uploadHandler.contentType = "application/json";
        www.downloadHandler = new DownloadHandlerBuffer();
        StartCoroutine(SendWebRequest(www));
    }

    IEnumerator SendWebRequest(UnityWebRequest request)
    {
        // Disposes the request once subscribers return; they must read the response during the
        // callback.
        using (request)
        {
            yield return request.Send();
            if (PostRequestReturned != null)
            {
                PostRequestReturned(request);
            }
        }
    }
}
