/*
 * Downloads a text record from EXIT_URL, splits it on ampersands into an image address and a link,
 * and fetches that image into mImg, exposed through LoadImage. OnExitClick opens the link only
 * when both the image and a valid web link exist, else the offline exit page.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ReadTextExit : MonoBehaviour
{
    public Sprite mImg;
    public string[] splitString;

    // Use this for initialization
    IEnumerator Start()
    {
        WWW w = new WWW(Constant.EXIT_URL);
        yield return w;

        // On a failed request splitString stays null and no image is fetched.
        if (w.error != null)
        {
            Debug.Log("Error .. " + w.error);
        }
        else
        {
            splitString = w.text.Split('&');
            StartCoroutine(LoadImageFromURL(splitString[0]));
        }
    }

    IEnumerator LoadImageFromURL(string url)
    {
        using (WWW www = new WWW(url))
        {
            yield return www;
            Debug.Log(www.text);
            // A failed download or data that is not an image leaves mImg null, so a tap opens the
            // offline page.
            if (www.error == null && www.texture.width > 0)
            {
                mImg = Sprite.Create(www.texture, new Rect(0, 0, www.texture.width, www.texture.height), new Vector2(0, 0));
            }
        }
    }

    public Sprite LoadImage()
    {
        return mImg;
    }

    public void OnExitClick()
    {
        if (mImg != null && splitString != null && splitString.Length > 1 && IsWebLink(splitString[1]))
        {
            Application.OpenURL(splitString[1].Trim());
        }
        else
        {
            Application.OpenURL(Constant.OFFLINE_EXIT_URL);
        }
    }

    /// <summary>
    /// Accepts only absolute http or https addresses after trimming; an ftp address or a relative
    /// path returns false.
    /// </summary>
    private static bool IsWebLink(string link)
    {
        System.Uri uri;
        return System.Uri.TryCreate(link.Trim(), System.UriKind.Absolute, out uri)
            && (uri.Scheme == System.Uri.UriSchemeHttp || uri.Scheme == System.Uri.UriSchemeHttps);
    }
}
