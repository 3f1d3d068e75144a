/*
 * Downloads an image from url in a Start coroutine and sets it as this object's renderer texture.
 */
using UnityEngine;
using System.Collections;

public class WWWExample : MonoBehaviour
{
    public string url = "http://images.earthcam.com/ec_metros/ourcams/fridays.jpg";

    IEnumerator WaitForRequest(WWW www)
    {
        yield return www;

        // check for errors
        if (www.error == null)
        {
            Debug.Log("WWW Ok!: " + www.text);
        }
        else {
            Debug.Log("WWW Error: " + www.error);
        }
    }

    IEnumerator Start()
    {
        WWW www = new WWW(url);
        // Resumes after the request completes, then applies its texture.
        yield return www;

        GetComponent<Renderer>().material.mainTexture = www.texture;
    }
}
