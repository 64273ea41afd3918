/*
 * Downloads a friend's icon in a coroutine and remembers the last open id, URL and callback, so
 * enabling the object again starts the same download over. This covers an object that was disabled
 * mid-download, since Unity stops a GameObject's coroutines when it is deactivated. Each request
 * and result is logged.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class FriendIconDownloadEx : MonoBehaviour
{
    private string m_roleopenid;
    private string m_url;
    private Action<string, Texture2D> onFinishCallback;

    void OnEnable()
    {
        // On an enable before the first GetIcon the stored values are still null, so nothing is
        // fetched.
        if (m_roleopenid != null && m_url != null && onFinishCallback != null)
        {
            GetIcon(m_roleopenid, m_url, onFinishCallback);
            Logger.Log("FriendIconDownloadEx OnEnable roleopenid:" + m_roleopenid + " url:" + m_url);
        }
    }

    /// <summary>
    /// 根据是回去头像的url
    /// </summary>
    /// <param name="openId"></param>
    /// <param name="url"></param>
    /// <param name="callback"></param>
    public void GetIcon(string openId, string url, Action<string, Texture2D> callback)
    {
        // These are stored before the coroutine starts so a later OnEnable can repeat this exact
        // request.
        m_roleopenid = openId;
        m_url = url;
        onFinishCallback = callback;
        StartCoroutine(OnStartDl(openId, url, callback));
    }

    IEnumerator OnStartDl(string openId, string url, Action<string, Texture2D> callback)
    {
        WWW www = new WWW(url);
        Logger.Log("FriendIconDownloadEx roleopenid:" + openId + " url:" + url);
        yield return www;
        Logger.Log("FriendIconDownloadEx [roleopenid] www.error:" + www.error + " callback==null:"+(callback==null)+" www.texture==null:"+(www.texture==null));
        bool b = string.IsNullOrEmpty(www.error);
        if (b && callback != null && www.texture != null)
        {
            callback(openId, www.texture);
        }
    }

    void OnDestroy()
    {
        Logger.Log("FriendIconDownloadEx FriendIconDownloadEx destroy!");
    }
}
