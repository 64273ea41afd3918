/*
 * A single manager reads cached notice, activity and activity-picture config bytes, strips a
 * three-byte header, decodes the JSON, drops entries whose end time passed a minute or more ago,
 * and builds PopupData arrays for the popup UI. When AssetBundleDownloader reports no notice URL,
 * the Old variants read one JSON object per line instead of one JSON array. A parse of activities
 * that gets as far as a non-empty array finishes by parsing the picture config. That step hands
 * the picture paths to AssetBundleHelper, with onePicLoaded called once per picture and
 * allPicLoaded called at the end. onePicLoaded works out which picture each callback belongs to
 * from two shared counters, and allPicLoaded resets those counters. The event handlers subscribed
 * in init show the parsed activity popup again when a popup closes or the popup menu opens.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Text;

public class NoticeManager{

    /// <summary>
    /// Sized to the number of entries and indexed by each entry's source position, so expired or
    /// skipped entries leave null slots.
    /// </summary>
    private NoticeItem[] m_noticeList;
    private ActivityItem[] m_activityList;
    private ActivityPicItem[] m_activityPicList;
    /// <summary>
    /// Replaced only when an activity parse yields at least one live entry; while it is null,
    /// HandleOnPopupUICloseCallback shows a hint instead of the popup.
    /// </summary>
    private PopupData[] m_activityPopUpList;
    /// <summary>
    /// Assigned only when a notice parse finishes its whole loop; any early return keeps the
    /// previous array.
    /// </summary>
    private PopupData[] m_noticePopUpList;
    private static NoticeManager m_instance;

    /// <summary>
    /// Both three-byte prefixes are checked by removeHeaderAndGetString, and whichever matches is
    /// stripped before decoding.
    /// </summary>
    private static byte[] UTF8_HEADER = new byte[] { 0xEE, 0xBB, 0xBF };
    private static byte[] BOM_HEADER = new byte[] { 0xEF, 0xBB, 0xBF };

    /// <summary>
    /// Private, so the only instance comes from Instance(), and the event subscriptions in init
    /// happen once for it.
    /// </summary>
    private NoticeManager()
    {
        init();
    }    

    /// <summary>
    /// Created on the first call; every later call returns the same object.
    /// </summary>
    public static NoticeManager Instance()
    {
        if (m_instance == null)
        {
            m_instance = new NoticeManager();
        }

        return m_instance;
    }

    /// <summary>
    /// Null until parseActivity or parseActivityOld keeps at least one entry; the top-marked entry,
    /// if any, is at index 0.
    /// </summary>
    public PopupData[] ActivityPopUpData
    {
        get
        {
            return m_activityPopUpList;
        }
    }

    /// <summary>
    /// New activities are marked on the popup button from their raise until the popup is opened.
    /// </summary>
    public bool PopupNews { get; private set; }

    /// <summary>
    /// Null until a notice parse completes its loop; it may be an empty array when every notice has
    /// expired.
    /// </summary>
    public PopupData[] NoticePopUpData
    {
        get
        {
            return m_noticePopUpList;
        }
    }

    /// <summary>
    /// Both subscriptions lead to HandleOnPopupUICloseCallback, so closing any popup panel or
    /// opening the popup menu shows the activity popup.
    /// </summary>
    void init()
    {
        // 弹出面板关闭
        GUIGlobalEvent.Instance().OnPopupUICloseCallback += HandleOnPopupUICloseCallback;
        // 打开弹出菜单
        GUIGlobalEventHandler.Instance().OnOpenPopupMenu += HandleOnOpenPopupMenu;
    }

    /// <summary>
    /// Handles the on open popup menu.
    /// </summary>
    private void HandleOnOpenPopupMenu()
    {
        // Opening the menu counts as seeing the new activities, so the marker set by allPicLoaded
        // is cleared before the activity popup is shown.
        PopupNews = false;
        HandleOnPopupUICloseCallback();
    }

    /// <summary>
    /// Handles the on popupUI close call back. 弹出面板关闭后，显示活动
    /// </summary>
    void HandleOnPopupUICloseCallback()
    {
        // Passes the text entries together with the non-action picture textures; m_picActivityList
        // stays null until a picture config with at least one live entry has been parsed, and
        // without parsed activities the hint 1030002 is shown instead.
        if (m_activityPopUpList != null)
        {
            ComponentSingleton<PopupUI>.Ins.Show();
            GUIGlobalEvent.Instance().PopupDataToUI(m_activityPopUpList, m_picActivityList, false);
        }
        else
        {
            Helper.ShowOpHint(1030002);
        }
    }

    /// <summary>
    /// Reads the notice cache as one JSON array of objects and rebuilds the notice lists; when
    /// checkIsNoticeUrlNull is true it hands over to the line-based parseNoticeOld instead.
    /// </summary>
    public void parseNotice()
    {
        if (AssetBundleDownloader.Instance().checkIsNoticeUrlNull())
        {
            //老的方法
            parseNoticeOld();
            return;
        }

        byte[] noticeCache = AssetBundleHelper.getNoticeCache();
        // A cache of three bytes or fewer holds nothing beyond a header, so it is ignored and the
        // earlier results stay.
        if (noticeCache == null || noticeCache.Length <= 3)
        {
            return;
        }

        //remove utf8 header或bom头
        string realStr = removeHeaderAndGetString(noticeCache);
        string tmpStr = null;
        //创建hashtable
        System.Collections.ArrayList arrayList = React.JsonSerializer.Decode(realStr) as System.Collections.ArrayList;
        // A result that is not an array, or an empty one, leaves all earlier notice data
        // untouched.
        if (arrayList == null || arrayList.Count == 0)
        {
            return;
        }

        System.Collections.Hashtable hashtable = null;
        int length = arrayList.Count;
        // Replaced here, before any element is checked, whereas m_noticePopUpList is set only
        // after the loop completes.
        m_noticeList = new NoticeItem[length];
        List<PopupData> arrayPopup = new List<global::PopupData>();
        PopupData popupData = null;

        DateTime startTimeDT;
        DateTime endTimeDT;
        int timePass = 0;

        string activityStr = null;
        string valueStr = null;
        for (int outIdx = 0; outIdx < length; ++outIdx)
        {
            hashtable = arrayList[outIdx] as System.Collections.Hashtable;
            // An element that is not an object stops the whole parse, so m_noticePopUpList keeps
            // its previous value.
            if (hashtable == null)
            {
                return;
            }
            NoticeItem noticeItem = new NoticeItem();

            // The ID is parsed only when the field holds a non-empty string; a value of any other
            // type fails the as-string test and uid stays 0.
            if (!string.IsNullOrEmpty(hashtable["ActivityUID"] as string))
                noticeItem.uid = uint.Parse(hashtable["ActivityUID"].ToString());
           
            // Both times must be present and in a form Convert.ToDateTime accepts under the
            // current culture; the start time is parsed but takes no part in filtering.
            noticeItem.startTime = hashtable["startTime"].ToString();
            noticeItem.endTime = hashtable["endTime"].ToString();
            startTimeDT = Convert.ToDateTime(noticeItem.startTime);
            endTimeDT = Convert.ToDateTime(noticeItem.endTime);
            //后者小于前者，返回值是负数      
            timePass = (int)(endTimeDT - DateTime.Now).TotalSeconds;
            // timePass is the whole seconds from now until the end time, truncated toward zero: an
            // entry that ended 59.9 s ago gives -59 and is kept, while one that ended 60.5 s ago
            // gives -60 and is skipped.
            if (timePass <= -60)
            {
                continue;
            }
            noticeItem.title = hashtable["title"].ToString();
            noticeItem.content = hashtable["content"].ToString();

            // Stored at its source index, not packed, so this array and m_noticePopUpList do not
            // line up index for index.
            m_noticeList[outIdx] = noticeItem;

            //构造PopupData
            popupData = new PopupData();
            // Notices carry no promotion sign; the body goes in the middle of the three content
            // slots, the same slot activities use for content between actionTime and tips.
            popupData.m_sign = E_POPUP_PROMOTION_SIGN.NONE;
            popupData.m_btnTitle = noticeItem.title;
            popupData.m_contentTitle = noticeItem.title;
            popupData.m_contentList = new String[] { String.Empty, noticeItem.content, String.Empty };
            arrayPopup.Add(popupData);
        }

        m_noticePopUpList = arrayPopup.ToArray();
    }

    /// <summary>
    /// Same output as parseNotice, but the cache holds one JSON object per line and blank lines are
    /// skipped.
    /// </summary>
    public void parseNoticeOld()
    {
        byte[] noticeCache = AssetBundleHelper.getNoticeCache();
        if (noticeCache == null || noticeCache.Length <= 3)
        {
            return;
        }

        //remove utf8 header或bom头
        string realStr = removeHeaderAndGetString(noticeCache);
        string tmpStr = null;
        //拆分成行存储
        string[] lineStr = realStr.Split(new string[] { "\r\n" }, StringSplitOptions.None);
        // Splits on CRLF only, with no LF fallback like the activity readers have, so an LF-only
        // file reaches the decoder as one string; the array is sized by line count, blanks
        // included.
        int length = lineStr.Length;
        //创建hashtable
        System.Collections.Hashtable hashtable = null;
        m_noticeList = new NoticeItem[length];
        List<PopupData> arrayPopup = new List<global::PopupData>();
        PopupData popupData = null;

        DateTime startTimeDT;
        DateTime endTimeDT;
        int timePass = 0;


        string activityStr = null;
        string valueStr = null;
        for (int outIdx = 0; outIdx < length; ++outIdx)
        {
            if (string.IsNullOrEmpty(lineStr[outIdx]))
            {
                continue;
            }
            hashtable = React.JsonSerializer.Decode(lineStr[outIdx]) as System.Collections.Hashtable;
            if (hashtable == null)
            {
                // A non-empty line that does not decode to an object ends the parse, leaving
                // m_noticePopUpList as it was.
                return;
            }
            NoticeItem noticeItem = new NoticeItem();

            if (!string.IsNullOrEmpty(hashtable["ActivityUID"] as string))
                noticeItem.uid = uint.Parse(hashtable["ActivityUID"] as string);
           
            noticeItem.startTime = hashtable["startTime"] as string;
            noticeItem.endTime = hashtable["endTime"] as string;
            startTimeDT = Convert.ToDateTime(noticeItem.startTime);
            endTimeDT = Convert.ToDateTime(noticeItem.endTime);

            //后者小于前者，返回值是负数
            timePass = (int)(endTimeDT - DateTime.Now).TotalSeconds;
            if (timePass <= -60)
            {
                continue;
            }

            noticeItem.title = hashtable["title"] as string;
            noticeItem.content = hashtable["content"] as string;

            m_noticeList[outIdx] = noticeItem;

            //构造PopupData
            popupData = new PopupData();
            popupData.m_sign = E_POPUP_PROMOTION_SIGN.NONE;
            popupData.m_btnTitle = noticeItem.title;
            popupData.m_contentTitle = noticeItem.title;
            popupData.m_contentList = new String[] { String.Empty, noticeItem.content, String.Empty };
            arrayPopup.Add(popupData);

        }

        m_noticePopUpList = arrayPopup.ToArray();
    }

    //解析活动信息
    public void parseActivity()
    {
        // A parse that gets past its early returns ends by parsing the picture config, so a
        // missing or empty activity cache also skips picture loading and allPicLoaded.
        if (AssetBundleDownloader.Instance().checkIsNoticeUrlNull())
        {
            //老的方法
            parseActivityOld();
            return;
        }

        byte[] cacheBytes = AssetBundleHelper.getActivityCache();
        //remove utf8 header或bom头
        if (cacheBytes == null)
        {
            return;
        }

        // Uses less than three here, unlike the notice check, so exactly three bytes pass; if they
        // match a header they decode to an empty string.
        if (cacheBytes.Length < 3)
        {
            return;
        }

        string realStr = removeHeaderAndGetString(cacheBytes);
        if (realStr == null)
        {
            return;
        }
        //创建hashtable

        System.Collections.ArrayList arrayList = React.JsonSerializer.Decode(realStr) as System.Collections.ArrayList;
        if (arrayList == null || arrayList.Count == 0)
        {
            return;
        }
        int length = arrayList.Count;
        System.Collections.Hashtable hashtable = null;
        m_activityList = new ActivityItem[length];
        List<PopupData> arrayPopup = new List<global::PopupData>();
        PopupData popupData = null;

        DateTime startTimeDT;
        DateTime endTimeDT;
        int timePass = 0;

        string activityStr = null;
        string valueStr = null;

        // Reset so that a top index left by an earlier parse is not used for this list; when
        // several entries are marked top, the last one wins.
        m_picTopIdx = -1;
        for (int outIdx = 0; outIdx < length; ++outIdx)
        {
            
            hashtable = arrayList[outIdx] as System.Collections.Hashtable;
            // Elements that are not objects are skipped here, whereas parseNotice stops at the
            // first one.
            if (hashtable == null)
            {
                continue;
            }
            ActivityItem activityItem = new ActivityItem();

            if (!string.IsNullOrEmpty(hashtable["ActivityUID"] as string))
                activityItem.uid =  uint.Parse(hashtable["ActivityUID"] as string);

            activityItem.startTime = hashtable["startTime"] as string;
            activityItem.endTime = hashtable["endTime"] as string;
            startTimeDT = Convert.ToDateTime(activityItem.startTime);
            endTimeDT = Convert.ToDateTime(activityItem.endTime);

            //后者小于前者，返回值是负数
            timePass = (int)(endTimeDT - DateTime.Now).TotalSeconds;
            if (timePass <= -60)
            {
                continue;
            }


            // Left at 0 when noticeType is absent or not a string; the value is later cast
            // straight to the promotion sign enum.
            if (!string.IsNullOrEmpty(hashtable["noticeType"] as string))
                activityItem.type = int.Parse(hashtable["noticeType"].ToString());
            
            activityItem.title = hashtable["title"] as string;
            activityItem.contentTitle = hashtable["contentTitle"] as string;
            activityItem.content = hashtable["content"] as string;
            activityItem.tips = hashtable["tips"] as string;
            activityItem.actionTime = hashtable["actionTime"] as string;
            // Converting through ToString lets both a decoded boolean and a "true"/"false" string
            // parse; any other text makes bool.Parse throw.
            if (hashtable.ContainsKey("top"))
            {
                valueStr = hashtable["top"].ToString();
                if (valueStr != null)
                {
                    activityItem.isTop = bool.Parse(valueStr.ToLower());
                }
            }


            // Stored at its source index, so m_activityList keeps null slots for skipped entries,
            // while the popup list below is packed.
            m_activityList[outIdx] = activityItem;
            
            //构造PopupData
            popupData = new PopupData();
            popupData.m_sign = (E_POPUP_PROMOTION_SIGN)activityItem.type;
            popupData.m_btnTitle = activityItem.title;
            popupData.m_contentTitle = activityItem.contentTitle;
            popupData.m_contentList = new String[] { activityItem.actionTime, activityItem.content, activityItem.tips };
            // Records the position in the packed popup list rather than the source index, since
            // the swap below works on that list.
            if (activityItem.isTop)
            {
                m_picTopIdx = arrayPopup.Count;
            }
            arrayPopup.Add(popupData);
        }

        if (arrayPopup.Count > 0)
        {
            m_activityPopUpList = arrayPopup.ToArray();
            // Swaps the top entry to the front: with popups [A, B, C] and C marked top,
            // m_picTopIdx is 2 and the result is [C, B, A]; 0 needs no swap and -1 means no entry
            // is marked top.
            if (m_picTopIdx > 0)
            {
                PopupData tmp = m_activityPopUpList[m_picTopIdx];
                m_activityPopUpList[m_picTopIdx] = m_activityPopUpList[0];
                m_activityPopUpList[0] = tmp;
            }
        }

        //判断是否需要强制更新
        parseActiviyPicConfig();
    }

    //解析活动信息
    public void parseActivityOld()
    {
        // Line-based variant of parseActivity with the same fields, filtering, top swap and
        // hand-off to the picture config.
        byte[] cacheBytes = AssetBundleHelper.getActivityCache();
        //remove utf8 header或bom头
        if (cacheBytes == null)
        {
            return;
        }

        if (cacheBytes.Length < 3)
        {
            return;
        }

        string realStr = removeHeaderAndGetString(cacheBytes);
        if (realStr == null)
        {
            return;
        }
        //拆分成行存储
        string tmpStr = null;
        string[] lineStr = realStr.Split(new string[] { "\r\n" }, StringSplitOptions.None);
        int length = lineStr.Length;
        // A CRLF split that yields one piece at most means the file may use bare LF, so it is
        // split again: "a\nb" gives one piece at first and two lines after the retry.
        if (length <= 1)
        {
            lineStr = realStr.Split(new string[] { "\n" }, StringSplitOptions.None);
            length = lineStr.Length;
        }
        //创建hashtable
        System.Collections.Hashtable hashtable = null;
        m_activityList = new ActivityItem[length];
        List<PopupData> arrayPopup = new List<global::PopupData>();
        PopupData popupData = null;

        DateTime startTimeDT;
        DateTime endTimeDT;
        int timePass = 0;

        string activityStr = null;
        string valueStr = null;

        m_picTopIdx = -1;
        for (int outIdx = 0; outIdx < length; ++outIdx)
        {
            //分割行
            if (string.IsNullOrEmpty(lineStr[outIdx]))
            {
                continue;
            }
            hashtable = React.JsonSerializer.Decode(lineStr[outIdx]) as System.Collections.Hashtable;
            if (hashtable == null)
            {
                // Lines that do not decode to an object are skipped rather than ending the parse.
                continue;
            }
            ActivityItem activityItem = new ActivityItem();

            if (!string.IsNullOrEmpty(hashtable["ActivityUID"] as string))
                activityItem.uid = uint.Parse(hashtable["ActivityUID"] as string);

            activityItem.startTime = hashtable["startTime"] as string;
            activityItem.endTime = hashtable["endTime"] as string;
            startTimeDT = Convert.ToDateTime(activityItem.startTime);
            endTimeDT = Convert.ToDateTime(activityItem.endTime);

            //后者小于前者，返回值是负数
            timePass = (int)(endTimeDT - DateTime.Now).TotalSeconds;
            if (timePass <= -60)
            {
                continue;
            }

            if (!string.IsNullOrEmpty(hashtable["noticeType"] as string))
                activityItem.type = int.Parse(hashtable["noticeType"].ToString());
                
            activityItem.title = hashtable["title"] as string;
            activityItem.contentTitle = hashtable["contentTitle"] as string;
            activityItem.content = hashtable["content"] as string;
            activityItem.tips = hashtable["tips"] as string;
            activityItem.actionTime = hashtable["actionTime"] as string;
            if (hashtable.ContainsKey("top"))
            {
                tmpStr = hashtable["top"].ToString();
                if (tmpStr != null)
                {
                    activityItem.isTop = bool.Parse(tmpStr.ToLower());
                }
            }


            m_activityList[outIdx] = activityItem;

            //构造PopupData
            popupData = new PopupData();
            popupData.m_sign = (E_POPUP_PROMOTION_SIGN)activityItem.type;
            popupData.m_btnTitle = activityItem.title;
            popupData.m_contentTitle = activityItem.contentTitle;
            popupData.m_contentList = new String[] { activityItem.actionTime, activityItem.content, activityItem.tips };
            if (activityItem.isTop)
            {
                m_picTopIdx = arrayPopup.Count;
            }
            arrayPopup.Add(popupData);

        }

        if (arrayPopup.Count > 0)
        {
            m_activityPopUpList = arrayPopup.ToArray();
            if (m_picTopIdx > 0)
            {
                PopupData tmp = m_activityPopUpList[m_picTopIdx];
                m_activityPopUpList[m_picTopIdx] = m_activityPopUpList[0];
                m_activityPopUpList[0] = tmp;
            }
        }

        //判断是否需要强制更新
        parseActiviyPicConfig();
    }


    /// <summary>
    /// Keeps the live picture entries, marks the ones whose content changed since they were last
    /// loaded, and starts loading them; when no entry is live it calls allPicLoaded directly so the
    /// popup decision still runs.
    /// </summary>
    void parseActiviyPicConfig()
    {
        if (AssetBundleDownloader.Instance().checkIsNoticeUrlNull())
        {
            //老的方法
            parseActiviyPicConfigOld();
            return;
        }
        // Goes through the same null and length checks as the activity cache before header
        // stripping.
        byte[] cacheBytes = AssetBundleHelper.getActivityPicCache();
        //remove utf8 header或bom头
        if (cacheBytes == null)
        {
            return;
        }

        if (cacheBytes.Length < 3)
        {
            return;
        }

        string realStr = removeHeaderAndGetString(cacheBytes);
        if (realStr == null)
        {
            return;
        }


        //创建hashtable

        System.Collections.ArrayList arrayList = React.JsonSerializer.Decode(realStr) as System.Collections.ArrayList;
        if (arrayList == null || arrayList.Count == 0)
        {
            return;
        }
        int length = arrayList.Count;
        System.Collections.Hashtable hashtable = null;
        ActivityPicItem activityPicItem = null;

        DateTime startTimeDT;
        DateTime endTimeDT;
        int timePass = 0;
        List<ActivityPicItem> arrayActPic = new List<global::ActivityPicItem>();
        List<string> arrayFilePath = new List<string>();

        int picCount = 0;
        int picActionCount = 0;
        string loadPath = AssetBundleHelper.getActivityPicPath();
        m_picTopIdx = -1;
        for (int outIdx = 0; outIdx < length; ++outIdx)
        {
            hashtable = arrayList[outIdx] as System.Collections.Hashtable;
            if (hashtable == null)
            {
                continue;
            }
            activityPicItem = new ActivityPicItem();

            // pic serves both as the PlayerPrefs key for the last loaded content mark and as the
            // file name appended to the picture folder path.
            activityPicItem.pic = hashtable["ActivityUID"].ToString();

            string mark = hashtable["content"].ToString();
            activityPicItem.contentMark = mark;
            string onlineMark = PlayerPrefs.GetString(activityPicItem.pic);
            // onePicLoaded saves the mark after a load, so a changed content value gives isForce,
            // which is passed to the loader as that picture's force state.
            if (onlineMark != mark)
            {
                activityPicItem.isForce = true;

            }
            activityPicItem.startTime = hashtable["startTime"] as string;
            activityPicItem.endTime = hashtable["endTime"] as string;

            // Read without a ContainsKey check here, unlike the activity readers.
            string valueStr = hashtable["top"].ToString();
            if (valueStr != null)
            {
                activityPicItem.isTop = bool.Parse(valueStr.ToLower());
            }

            valueStr = hashtable["isActionPicture"].ToString();
            // Only the text "true", in any letter case, counts as an action picture; every other
            // value is false.
            activityPicItem.isActionPicture = (valueStr != null && valueStr.ToLower() == "true");

            startTimeDT = Convert.ToDateTime(activityPicItem.startTime);
            endTimeDT = Convert.ToDateTime(activityPicItem.endTime);

            //后者小于前者，返回值是负数
            timePass = (int)(endTimeDT - DateTime.Now).TotalSeconds;
            // Same one-minute expiry rule as the notice and activity parsers; expired entries add
            // no path and no item.
            if (timePass <= -60)
            {
                continue;
            }

            // Paths are added in the same order as arrayActPic, so the index of each path matches
            // the list's.
            arrayFilePath.Add(loadPath + activityPicItem.pic);
            // Always equals arrayActPic.Count, since both grow only for live entries.
            picCount++;

            //读取
            activityPicItem.relativeSys = int.Parse(hashtable["relativeSys"].ToString());
            // Action pictures go to m_picNoticeList and the rest to m_picActivityList, and these
            // counts size those two arrays.
            if (activityPicItem.isActionPicture)
            {
                picActionCount++;
            }
            if (activityPicItem.isTop)
            {
                m_picTopIdx = arrayActPic.Count;
            }
            arrayActPic.Add(activityPicItem);
        }

        if (picCount > 0)
        {
            m_activityPicList = arrayActPic.ToArray();
            // The paths are swapped with the items, so the pictures load in the list's order.
            if (m_picTopIdx > 0)
            {
                ActivityPicItem tmp = m_activityPicList[m_picTopIdx];
                m_activityPicList[m_picTopIdx] = m_activityPicList[0];
                m_activityPicList[0] = tmp;
                string tmpPath = arrayFilePath[m_picTopIdx];
                arrayFilePath[m_picTopIdx] = arrayFilePath[0];
                arrayFilePath[0] = tmpPath;
            }
            // Sized from the split counts, so 5 live pictures of which 2 are action pictures give
            // 3 activity slots and 2 notice slots, which onePicLoaded fills in load order.
            m_picActivityList = new PopupDataTexture[picCount - picActionCount];
            m_picNoticeList = new PopupDataTexture[picActionCount];
            // Built after the swap so each force flag lines up with the swapped path array.
            bool[] forceStates = new bool[m_activityPicList.Length];
            for (int mm = 0; mm < m_activityPicList.Length; mm++)
            {
                forceStates[mm] = m_activityPicList[mm].isForce;
            }
            loadPic(arrayFilePath.ToArray(), forceStates);

        }
        else
        {
            // The texture arrays are not touched here, so they keep whatever an earlier parse left
            // in them.
            allPicLoaded(null);
        }
    }

    /// <summary>
    /// Line-based variant of parseActiviyPicConfig with the same CRLF-then-LF split as
    /// parseActivityOld; blank lines and lines that are not objects are skipped.
    /// </summary>
    void parseActiviyPicConfigOld()
    {
        byte[] cacheBytes = AssetBundleHelper.getActivityPicCache();
        //remove utf8 header或bom头
        if (cacheBytes == null)
        {
            return;
        }

        if (cacheBytes.Length < 3)
        {
            return;
        }

        // No null check follows, and none is needed: cacheBytes was checked above, so the helper
        // always returns a string here.
        string realStr = removeHeaderAndGetString(cacheBytes);
        //拆分成行存储
        string tmpStr = null;
        string[] lineStr = realStr.Split(new string[] { "\r\n" }, StringSplitOptions.None);
        int length = lineStr.Length;
        if (length <= 1)
        {
            lineStr = realStr.Split(new string[] { "\n" }, StringSplitOptions.None);
            length = lineStr.Length;
        }
        //创建hashtable
        System.Collections.Hashtable hashtable = null;
        ActivityPicItem activityPicItem = null;

        DateTime startTimeDT;
        DateTime endTimeDT;
        int timePass = 0;
        List<ActivityPicItem> arrayActPic = new List<global::ActivityPicItem>();
        List<string> arrayFilePath = new List<string>();

        int picCount = 0;
        int picActionCount = 0;
        string loadPath = AssetBundleHelper.getActivityPicPath();
        m_picTopIdx = -1;
        for (int outIdx = 0; outIdx < length; ++outIdx)
        {
            //分割行
            tmpStr = lineStr[outIdx];
            if (string.IsNullOrEmpty(tmpStr))
            {
                continue;
            }
            hashtable = React.JsonSerializer.Decode(tmpStr) as System.Collections.Hashtable;
            if (hashtable == null)
            {
                continue;
            }
            activityPicItem = new ActivityPicItem();

            activityPicItem.pic = hashtable["ActivityUID"].ToString();

            string mark = hashtable["content"].ToString();
            activityPicItem.contentMark = mark;
            string onlineMark = PlayerPrefs.GetString(activityPicItem.pic);
            if (onlineMark != mark)
            {
                activityPicItem.isForce = true;

            }
            activityPicItem.startTime = hashtable["startTime"] as string;
            activityPicItem.endTime = hashtable["endTime"] as string;

            string valueStr = hashtable["top"].ToString();
            if (valueStr != null)
            {
                activityPicItem.isTop = bool.Parse(valueStr.ToLower());
            }

            valueStr = hashtable["isActionPicture"].ToString();
            activityPicItem.isActionPicture = (valueStr != null && valueStr.ToLower() == "true");

            startTimeDT = Convert.ToDateTime(activityPicItem.startTime);
            endTimeDT = Convert.ToDateTime(activityPicItem.endTime);

            //后者小于前者，返回值是负数
            timePass = (int)(endTimeDT - DateTime.Now).TotalSeconds;
            if (timePass <= -60)
            {
                continue;
            }

            // Added in the same order as arrayActPic, so the top swap below moves each path with
            // its item.
            arrayFilePath.Add(loadPath + activityPicItem.pic);
            picCount++;

            //读取
            activityPicItem.relativeSys = int.Parse(hashtable["relativeSys"].ToString());
            if (activityPicItem.isActionPicture)
            {
                picActionCount++;
            }
            if (activityPicItem.isTop)
            {
                m_picTopIdx = arrayActPic.Count;
            }
            arrayActPic.Add(activityPicItem);
        }

        if (picCount > 0)
        {
            m_activityPicList = arrayActPic.ToArray();
            if (m_picTopIdx > 0)
            {
                ActivityPicItem tmp = m_activityPicList[m_picTopIdx];
                m_activityPicList[m_picTopIdx] = m_activityPicList[0];
                m_activityPicList[0] = tmp;
                string tmpPath = arrayFilePath[m_picTopIdx];
                arrayFilePath[m_picTopIdx] = arrayFilePath[0];
                arrayFilePath[0] = tmpPath;
            }
            m_picActivityList = new PopupDataTexture[picCount - picActionCount];
            m_picNoticeList = new PopupDataTexture[picActionCount];
            bool[] forceStates = new bool[m_activityPicList.Length];
            for (int mm = 0; mm < m_activityPicList.Length; mm++)
            {
                forceStates[mm] = m_activityPicList[mm].isForce;
            }
            loadPic(arrayFilePath.ToArray(), forceStates);

        }
        else
        {
            allPicLoaded(null);
        }
    }

    /// <summary>
    /// Decodes the bytes as UTF-8 after dropping a leading three-byte prefix that matches either
    /// header; bytes without a matching prefix are decoded whole.
    /// </summary>
    private string removeHeaderAndGetString(byte[] contentBytes)
    {
        if (contentBytes == null)
        {
            Logger.Log("removeHeaderAndGetString contentBytes is Null");
            return null;
        }
        bool hasHeader = false;
        // The first three bytes are read without a length check, so callers must pass at least
        // three bytes.
        if (contentBytes[0] == BOM_HEADER[0] && contentBytes[1] == BOM_HEADER[1] && contentBytes[2] == BOM_HEADER[2])
        {
            hasHeader = true;

        }
        else if (contentBytes[0] == UTF8_HEADER[0] && contentBytes[1] == UTF8_HEADER[1] && contentBytes[2] == UTF8_HEADER[2])
        {
            hasHeader = true;
        }

        UTF8Encoding utf8 = new UTF8Encoding(false);//参数false表示不需要BOM头。
        string realStr = null;
        if (hasHeader)
        {
            // A 10-byte cache with a header decodes 7 bytes starting at offset 3.
            realStr = utf8.GetString(contentBytes, 3, contentBytes.Length - 3);

        }
        else
        {
            realStr = utf8.GetString(contentBytes, 0, contentBytes.Length);
        }
        return realStr;
    }

    void jsonDecode(string str)
    {
        React.JsonSerializer.Decode(str);
    }

    /// <summary>
    /// Shared by the activity and picture parsers; each resets it to -1 before its loop, and
    /// allPicLoaded sets it to 0 afterwards.
    /// </summary>
    int m_picTopIdx;

    private PopupDataTexture[] m_picActivityList;
    private PopupDataTexture[] m_picNoticeList;
    /// <summary>
    /// Next free slot in each texture array; their sum is the index in m_activityPicList of the
    /// picture the next callback belongs to.
    /// </summary>
    private int m_picActivityIdx;
    private int m_picNoticeIdx;
    /// <summary>
    /// picList and forceStates are parallel arrays in m_activityPicList order; onePicLoaded runs
    /// per picture and allPicLoaded runs at the end.
    /// </summary>
    private void loadPic(string[] picList, bool[] forceStates)
    {
        AssetBundleHelper.loadIndicateTypeAssets(picList, forceStates, AssetBundleDownloader.E_LOADTYPE.PIC, onePicLoaded, allPicLoaded);
    }

    private void onePicLoaded(object obj)
    {
        PopupDataTexture popDataTex = new PopupDataTexture();
        PopupDataTexture popDataTmpTex = null;
        // After 2 activity and 1 action picture have loaded, picID is 3, so the fourth callback
        // maps to m_activityPicList[3]; this depends on one callback per path, arriving in request
        // order.
        int picID = m_picActivityIdx + m_picNoticeIdx;
        Logger.Log("onePicLoaded:" + picID);
        popDataTex.m_ID = picID;
        // Non-action pictures later replace this ID with relativeSys, so only action pictures keep
        // their load index as m_ID.
        popDataTex.m_texture = obj as Texture2D;

        ActivityPicItem actPicItem = m_activityPicList[picID];
        // Saving the mark after a load means the next parse sees no change for this picture and
        // sets no force flag.
        PlayerPrefs.SetString(actPicItem.pic, actPicItem.contentMark);


        if (actPicItem.isActionPicture)
        {
            m_picNoticeList[m_picNoticeIdx] = popDataTex;
            // The parser already put the last top-marked item first in load order, so this swap
            // only matters when several pictures are marked top; a later one then takes slot 0 of
            // its category.
            if (actPicItem.isTop && m_picNoticeIdx > 0)
            {
                popDataTmpTex = m_picNoticeList[0];
                m_picNoticeList[0] = popDataTex;
                m_picNoticeList[m_picNoticeIdx] = popDataTmpTex;
            }
            m_picNoticeIdx++;
        }
        else
        {
            m_picActivityList[m_picActivityIdx] = popDataTex;
            popDataTex.m_ID = actPicItem.relativeSys;
            if (actPicItem.isTop && m_picActivityIdx > 0)
            {
                popDataTmpTex = m_picActivityList[0];
                m_picActivityList[0] = popDataTex;
                m_picActivityList[m_picActivityIdx] = popDataTmpTex;
            }
            m_picActivityIdx++;
        }

    }

    /// <summary>
    /// Runs after every picture has loaded, or directly from the parser when none is live; obj is
    /// not used.
    /// </summary>
    private void allPicLoaded(object obj)
    {
        Logger.Log("allPicLoaded");
        // A login count above 1 shows popups at once; otherwise only a new-activity marker is set.
        int loginCount = PlayerPrefs.GetInt(Helper.LoginCountStr);

        if (loginCount > 1)
        {
            if (PlayerPrefs.HasKey(Helper.PopupClickStr))
            {
                PlayerPrefs.SetInt(Helper.PopupClickStr, 1);
            }


            // Action pictures are shown first when there are any; the activity popup is left to
            // HandleOnPopupUICloseCallback, which init subscribed to the popup-close event.
            if (m_picNoticeList != null && m_picNoticeList.Length > 0)
            {
                ComponentSingleton<PopupUI>.Ins.Show();
                GUIGlobalEvent.Instance().PopupDataToUI(null, m_picNoticeList, false);
            }
            else
            {
                // With no action pictures, the activity popup is shown at once.
                HandleOnPopupUICloseCallback();
            }
        }
        else
        {
            //提示有新活动（有图片且有文字记录才提示）
            if (ActivityPopUpData != null && ActivityPopUpData.Length > 0)
            {
                // PopupNews and the red tip stay set until the popup menu is opened, where
                // HandleOnOpenPopupMenu clears PopupNews.
                PopupNews = true;
                GUIGlobalEvent.Instance().PopupRedTip(true);
            }
        }
        // Resets the counters so the next load starts at picID 0 and slot 0 in both texture
        // arrays; m_picTopIdx becomes 0 rather than -1, but each parser resets it before use.
        m_picActivityIdx = m_picNoticeIdx = m_picTopIdx = 0;
    }
}
