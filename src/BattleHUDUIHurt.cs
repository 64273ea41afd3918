/*
 * Shows short floating result sprites (block, dodge, immune, miss) above a target. SetInfo points
 * the UIFollowTarget at the target and adds one pooled entry whose sprite comes from a draw call
 * shared by every instance. Update animates each live entry through the offset, alpha and scale
 * curves. It retires an entry to the pool once the entry's timer passes the longest relevant curve
 * end. Entries move between mList (live) and mUnList (free) only through Create and Delete, and
 * OnDisable retires them all.
 */
using System.Collections.Generic;
using UnityEngine;

public class BattleHUDUIHurt : MonoBehaviour
{
    /// <summary>
    /// One floating sprite. time is its start in realtime seconds, and stay delays the alpha curve
    /// and the retire check relative to the movement curves. The offsets are recomputed every
    /// Update and then applied as the local position.
    /// </summary>
    protected class Entry
    {
        public float time;

        public float movementStart
        {
            get { return time + stay; }
        }

        public float stay;

        public float offsetX;

        public float offsetY;

        public CustomSprite mSprite;
    }

    /// <summary>
    /// Static, so every instance draws from one draw call created on the first SetInfo.
    /// </summary>
    private static CustomDrawCall hurtDrawcall;

    private Transform _target;

    private UIFollowTarget _follow;

    private List<Entry> mList = new List<Entry>();

    private List<Entry> mUnList = new List<Entry>();

    public AnimationCurve offsetXCurve = new AnimationCurve(new[]
    {
        new Keyframe(0f, 0f),
        new Keyframe(3f, 40f)
    });

    public AnimationCurve offsetYCurve = new AnimationCurve(new[]
    {
        new Keyframe(0f, 0f),
        new Keyframe(3f, 40f)
    });

    public AnimationCurve alphaCurve = new AnimationCurve(new[]
    {
        new Keyframe(1f, 1f),
        new Keyframe(3f, 0f)
    });

    public AnimationCurve scaleCurve = new AnimationCurve(new[]
    {
        new Keyframe(0f, 0f),
        new Keyframe(0.25f, 1f),
    });

    public Transform Target
    {
        get
        {
            return _target;
        }
    }

    public bool isVisible
    {
        get { return mList.Count > 0; }
    }

    private Entry Create()
    {
        // Reuses the most recently freed entry. It keeps its sprite, so SetInfo only creates a
        // sprite when the entry has none, and the offsets are zeroed for the first frame.
        if (mUnList.Count > 0)
        {
            var ent = mUnList[mUnList.Count - 1];

            mUnList.RemoveAt(mUnList.Count - 1);
            ent.time = Time.realtimeSinceStartup;
            ent.offsetX = ent.offsetY = 0;
            mList.Add(ent);
            return ent;
        }

        var fin = new Entry();
        fin.time = Time.realtimeSinceStartup;
        mList.Add(fin);
        return fin;
    }

    void CreateDrawcall()
    {
        if (hurtDrawcall == null)
        {
            hurtDrawcall = CustomDrawCall.CreateCustomDrawCall("MUMainAtlasRef",false);
        }
    }

    public void SetInfo(Camera uiCamera, Camera gameCamera, Transform target , EBattleRoleDB type)
    {
        CreateDrawcall();
        if (_follow == null)
        {
            _follow = GetComponent<UIFollowTarget>();
        }
        _target = target;
        _follow.uiCamera = uiCamera;
        _follow.gameCamera = gameCamera;
        _follow.target = target;
        var ent = Create();
        if (ent.mSprite == null && hurtDrawcall != null)
        {
            ent.mSprite = hurtDrawcall.CreateSprite(transform);
        }

        if(ent.mSprite != null)
        {
            // Types without a case keep an empty sprite name.
            string spriteName =  string.Empty;
            switch (type)
            {
                case EBattleRoleDB.Block:
                    {
                        spriteName = "gedang";
                        break;
                    }
                case EBattleRoleDB.Dodge:
                    {
                        spriteName = "shanbi";
                        break;
                    }
                case EBattleRoleDB.Immune:
                    {
                        spriteName = "mianyi";
                        break;
                    }
                case EBattleRoleDB.Miss:
                    {
                        spriteName = "miss";
                        break;
                    }
                default:
                break;
            }
            ent.mSprite.spriteName = spriteName;
        }
    }

    void Update()
    {
        if (!isVisible)
        {
            return;
        }

        var curTime = RealTime.time;
        var xk = offsetXCurve.keys;
        var yk = offsetYCurve.keys;
        var ak = alphaCurve.keys;
        var sk = scaleCurve.keys;

        var lx = xk[xk.Length - 1].time;
        var ly = yk[yk.Length - 1].time;
        var la = ak[ak.Length - 1].time;
        var ls = sk[sk.Length - 1].time;
        var ele = Mathf.Max(ls, Mathf.Max(lx, la));
        // ele ends as the latest last-key time of the scale, Y offset and alpha curves. With the
        // default curves that is max(0.25, 3, 3) = 3, so an entry is retired once more than 3 s
        // have passed since movementStart.
        ele = Mathf.Max(ls, Mathf.Max(ly, la));
        // delete
        int cont = mList.Count;
        // Walks backwards because Delete removes entries from mList; counting down keeps the
        // indices not yet visited valid.
        while (cont > 0)
        {
            var ent = mList[--cont];
            var timer = curTime - ent.movementStart;
            // Offsets and scale run from the entry start, while alpha and the retire check use
            // timer, which starts stay seconds later. With the default curves both offsets reach
            // 20 at 1.5 s and 40 at 3 s.
            ent.offsetX = offsetXCurve.Evaluate(curTime - ent.time);
            ent.offsetY = offsetYCurve.Evaluate(curTime - ent.time);
            if (ent.mSprite != null)
            {
                ent.mSprite.alpha = alphaCurve.Evaluate(timer);
            }
            float scale = scaleCurve.Evaluate(curTime - ent.time);
            // The scale curve starts at 0, so the clamp gives a fresh sprite a tiny non-zero scale
            // instead of zero.
            if (scale < 0.001f) scale = 0.001f;
            if (ent.mSprite != null)
            {
                ent.mSprite.transform.localScale = new Vector3(scale,scale,scale);
            }
            if (timer > ele)
            {
                Delete(ent);
            }
        }

        // position
        int count = mList.Count;
        // Positions are written in a second pass, after retired entries have already left mList.
        while (count > 0)
        {
            var ent = mList[--count];
            if (ent.mSprite == null)
            {
                continue;
            }
            ent.mSprite.transform.localPosition = new Vector3(ent.offsetX, ent.offsetY, 0);
        }
    }

    void Delete(Entry ent)
    {
        mList.Remove(ent);
        mUnList.Add(ent);
    }

    /// <summary>
    /// Retiring every entry empties mList, so isVisible turns false and Update does nothing until
    /// the next SetInfo.
    /// </summary>
    void OnDisable()
    {
        int cont = mList.Count;
        while (cont > 0)
        {
            var ent = mList[--cont];
            Delete(ent);
        }
    }

}
