/*
 * Downloads a texture from a URL in a coroutine and passes it, with the given open id, to a
 * callback. An empty id or URL, a download error or a null texture means the callback is never
 * called.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class FriendIconDownload : MonoBehaviour
{
    public void GetIcon(string openId, string url, Action<string,Texture2D> callback)
    {
        if (string.IsNullOrEmpty(openId) || string.IsNullOrEmpty(url))
        {
            return;
        }
        StartCoroutine(OnStartDl(openId,url,callback));
    }
    IEnumerator OnStartDl(string openId, string url, Action<string, Texture2D> callback)
    {
        if (string.IsNullOrEmpty(openId) || string.IsNullOrEmpty(url))
        {
            yield break;
        }
        WWW www = new WWW(url);
        yield return www;
        // An empty error string marks a successful request.
        bool b = string.IsNullOrEmpty(www.error);
        if (b && callback != null && www.texture!=null)
        {
            callback(openId, www.texture);
        }
    }
}
