/*
 * Runs one actor's overhead HUD: an HP bar built from custom sprites on a draw call shared by all
 * instances, a billboard name label, and damage numbers passed to MUHUDHP. SetCameras attaches the
 * HUD to its target and builds the sprites and the name. RefreshHPSlider tweens the bar and, for
 * non-player frames, keeps it shown for a few seconds through HideAfterWaitTime before
 * ActiveMe(false) hides it. ActiveMe and ActiveHpSlider gate visibility by sneaking state and
 * boss-level rules. HandleRecycle resets the element for reuse.
 */
using NnUIType;
using System;
using System.Collections;
using UnityEngine;

public class HUDElement : MonoBehaviour
{
    public float m_hudTextTime = 0.7f;

    public UIFollowTarget m_UIFollowTarget;

    public MUHUDHP m_hudText;
    public Transform m_HPViewTrans;

    public Transform m_HPSliderRoot;

    public Transform m_HpBackground;
    public Transform m_HpForeground;

    public BattleHUDUI.E_HUDFrame_Type m_HUDType;

    public BattleHUDUI.E_HUDColor_Type m_ColorType;

    public Transform m_Name_Label_root;

    /// <summary>
    /// /记录Inactive状态
    /// </summary>
    public bool _active = true;

    Vector3 m_Name_Root_Pos = new Vector3(0, 20, 0);

    private uint m_id;
    private CustomSprite m_HpSprite;
    private TweenCustomSlider m_customSlider;

    public bool isSneak;

    /// <summary>
    /// Static, so it is created for the first element and shared by all of them.
    /// </summary>
    private static CustomDrawCall hpSpriteDC;
 
    void CreateHpCustomSprite()
    {
        if (hpSpriteDC == null)
        {
            Transform dcTree = transform.parent != null ? transform.parent : transform; 
            hpSpriteDC = CustomDrawCall.CreateCustomDrawCall("MUBattleAtlasRef",false);
        }

        // Sprites are built once per element. Both use a left pivot and width 100, the same width
        // RefreshHPSlider passes to TweenCustomSlider.Begin.
        if (hpSpriteDC != null && m_HpSprite == null )
        {
            if (m_HpForeground)
            {
                m_HpSprite = hpSpriteDC.CreateSprite(m_HpForeground);
                m_HpSprite.meshRender.material.shader = Shader.Find("Unlit/Transparent Colored MUHP_15");
                m_HpSprite.SetSprite(UIWidget.Pivot.Left, "xietiao", 100, 6);
            }
            if (m_HpBackground)
            {
                CustomSprite backG = hpSpriteDC.CreateSprite(m_HpBackground);
                backG.SetSprite(UIWidget.Pivot.Left, "xietiaotikuang", 100, 8);
            }
        }
    }

    public void SetCameras(Camera gameCamera, Camera uiCamera, Transform target , string name, uint id)
    {
        CreateHpCustomSprite();
        m_UIFollowTarget.gameCamera = gameCamera;
        m_UIFollowTarget.uiCamera = uiCamera;
        m_UIFollowTarget.target = target;    
        m_id = id;
        if (Defines.SHOW_MONSTER_NAME)
        {
            SetName(name);
        }
        else
        {
            SetName(string.Empty);
        }
    }

    /// <summary>
    /// 【监听】执行收到战斗伤害表现的操作
    /// </summary>
    public void ShowHit(string msg ,EActorType attackerType)
    {
        if (m_hudText == null)
        {
            return;
        }

        // Own-player hits (LocalPlay pool) show only when Defines.ACTIVE_MINE_HP is set, as red
        // text with a minus sign. Other hits first switch the text style according to whether a
        // pet attacked.
        Color textColor = Color.white;
        if (m_hudText.mPoolType == MUHUDHP.E_PoolType.LocalPlay)
        {
            if (!Defines.ACTIVE_MINE_HP)
            {
                return;
            }
            msg = "-" + msg;
            textColor = Color.red;
        }

        if (m_hudText.mPoolType != MUHUDHP.E_PoolType.LocalPlay)
        {
            if (attackerType == EActorType.Pet)
            {
                SetShowHitType(BattleHUDUI.E_HUDColor_Type.EnemyPet);
            }
            else
            {
                SetShowHitType(BattleHUDUI.E_HUDColor_Type.Enemy);
            }
        }

        m_hudText.Add(msg, textColor, m_hudTextTime);
       
    }

    public void SetViewType(Color hpColor)
    {
        if(m_HPViewTrans == null)
        {
            return;
        }

        if (m_HpSprite != null)
        {
            m_HpSprite.color = hpColor;
        } 
    }

    public void ShowSliderRoot(bool show)
    {
        // While sneaking, requests to show are ignored; hiding still works.
        if (show && isSneak )
        {
            return;
        } 

        if (m_HPSliderRoot != null)
        {
            // Hiding moves the root far off screen instead of deactivating it, so showing only has
            // to move it back.
            if (show)
            {
                m_HPSliderRoot.localPosition = new Vector3(-40, 0, 0);
            }
            else
            {
                m_HPSliderRoot.localPosition = new Vector3(0, 3000, 0);
            }
           
        }
    }

    public void RefreshHPSlider(float _value)
    {
        // The hide-timer coroutine cannot start on an inactive object, so nothing is done then.
        if (m_HPViewTrans == null|| !gameObject.activeSelf) return;


        m_customSlider = TweenCustomSlider.Begin(m_HpSprite, 0.25f, _value, true,100);

        // Player and pet frames stay visible; the hide timer applies only to the other frame
        // types.
        if (m_HUDType == BattleHUDUI.E_HUDFrame_Type.Pet || m_HUDType == BattleHUDUI.E_HUDFrame_Type.Player)
        {
            return;
        }
        // startTime is a running second count that is never reset, so the deadline is relative to
        // it. With startTime 5, a hit sets endTime to 8, or to 6 when the bar reaches 0. Each
        // later hit pushes the deadline back while the timer runs.
        if (_value == 0)
        {
            endTime = startTime + 1;
        }
        else
            endTime = startTime + 3;



        // Only one timer runs at a time; a running timer picks up the new endTime on its next
        // tick.
        if (!playing)
        {
            ActiveMe(true);

            playing = true;

            StartCoroutine(HideAfterWaitTime(m_HPViewTrans, null));
        }

    }

    public void HandlerHideExcalmatory()
    {
        // Same timer, but when it ends the whole GameObject is destroyed instead of hidden.
        endTime = startTime + 3;

        if (!playing)
        {
            playing = true;
            StartCoroutine(HideAfterWaitTime(null, () => Destroy(gameObject)));
        }
    }

    #region 隐藏对象计时

    private float startTime = 0;
    private float endTime = 0;
    private bool playing = false;

    IEnumerator HideAfterWaitTime(Transform hideTrans, Action OnFinished)
    {
        // Counts whole seconds until startTime catches up with endTime, which later hits may raise
        // in the meantime.
        while (startTime < endTime)
        {
            yield return new WaitForSeconds(1f);
            startTime++;
            yield return null;
        }

        if (hideTrans != null)
        {
            // ActiveMe(false) also calls OnDisable, which stops coroutines and clears playing.
            ActiveMe(false);
        }
        playing = false;
        if (OnFinished != null)
            OnFinished();

        if (hideTrans != null)
        {
            ActiveMe(false);
        }
    }

    #endregion

    //text
    CustomFontMesh customFM;

    // -- 名字
    void SetName(string name)
    {
        if (m_Name_Label_root == null )
        {
            return;
        }

        // The billboard mesh is built on first use with the name; later calls only change its
        // text.
        if (customFM == null)
        {
            CustomFontMesh gm = GUIHelper.AttachMeshFontBillboard(name, m_Name_Label_root,0f,16);
            if (gm != null)
            {
                gm.transform.localPosition = Vector3.zero;
                customFM = gm.GetComponent<CustomFontMesh>();
            }
        }
        else
        {
            customFM.Text = name;
        }

        int _width = 0;
        GUIHelper.CalculateFontWidth(GUIHelper.GetDefaultFont(), name, 16, ref _width);
        // Shifting left by half the text width centres the name; for example, width 80 gives (-40,
        // 20, 0). The position is saved so ActiveMe can restore it.
        m_Name_Root_Pos = new Vector3(-_width * 0.5f, 20, 0);
        m_Name_Label_root.localPosition = m_Name_Root_Pos;
    }

    /// <summary>
    /// Also called from ActiveMe when hiding. Stopping coroutines ends any hide timer, so playing
    /// is cleared to let the next RefreshHPSlider start a new one.
    /// </summary>
    void OnDisable()
    {
        StopAllCoroutines();
        playing = false;
    }

    void Update()
    {
        if (!_active)
        {
            return;
        }

        // Keeps the HP slider of AutoPVPOtherPlayer frames hidden while this element is active.
        if (m_HUDType == BattleHUDUI.E_HUDFrame_Type.AutoPVPOtherPlayer
            && m_HPSliderRoot != null && m_HPSliderRoot.localPosition != new Vector3(2000, 0, 0))
        {
            ShowSliderRoot(false);
        }
    }

    /// <summary>
    /// Prepares a pooled element for reuse: the bar tween value goes back to 1 and sneaking is
    /// turned off.
    /// </summary>
    public void HandleRecycle()
    {
        if (m_customSlider != null)
        {
            m_customSlider.value = 1;
        }
        isSneak = false;
    }

    public void ActiveMe(bool active)
    {
        // Does nothing when the state is unchanged, and refuses activation while sneaking.
        if (_active == active)
            return;

        if (active && isSneak)
        {
            return;
        }

        if (m_Name_Label_root != null)
        {
            if (active)
            {
                m_Name_Label_root.localPosition = m_Name_Root_Pos;
            }
            else
            {
                GUIHelper.HideTransform(m_Name_Label_root);
            }
        }

        if (m_UIFollowTarget != null)
        {
            m_UIFollowTarget.enabled = active;
        }

        if (!active)
        {
            ActiveHpSlider(false);
        }

        _active = active;

        if (!active)
        {
            OnDisable();
        }

        if (m_hudText != null && !active)
        {
            m_hudText.ResetVal();
        }



    }

    public void ActiveHpSlider(bool active)
    {
        bool isPetFight = GameInfo.Instance() != null && GameInfo.Instance().LevelType == ELevelType.PetSoul;
        // Hiding is always allowed; showing requires the boss-level check to pass or a PetSoul
        // level.
        if (!active || checkBossBattleCanShow() || isPetFight)
        {
            if (m_HPSliderRoot != null)
            {
                ShowSliderRoot(active);
            }
        }
    }

    /// <summary>
    /// True when the boss-level rules hide this frame's HP bar.
    /// </summary>
    public bool isBossBattleLimit()
    {
        if (checkBossBattleCanShow())
        {
            return false;
        }
        return true;
    }


    /// <summary>
    /// 每个BOSS玩法只有玩家自己和玩家自己召唤的宠物显示血条。
    /// </summary>
    /// <returns></returns>
    private bool checkBossBattleCanShow()
    {
        bool isSelfType = (m_HUDType == BattleHUDUI.E_HUDFrame_Type.Player);
        bool isFriendPet = Helper.IsMyPet(m_id);
        bool isBossType = (GameInfo.Instance().LevelType == ELevelType.UnionBoss ||
            GameInfo.Instance().LevelType == ELevelType.DungeonBoss ||
            GameInfo.Instance().LevelType == ELevelType.WorldBoss);
        // Outside UnionBoss, DungeonBoss and WorldBoss levels every frame may show. Inside them
        // only Boss, Elite and Player frames, plus actors for which Helper.IsMyPet is true, may
        // show.
        if (!isBossType)
        {
            return true;
        }

        if (m_HUDType == BattleHUDUI.E_HUDFrame_Type.Boss ||
            m_HUDType == BattleHUDUI.E_HUDFrame_Type.Elite ||
            m_HUDType == BattleHUDUI.E_HUDFrame_Type.Player ||
            isFriendPet)
        {
            return true;
        }

        return false;
    }

    public void SetShowHitType(BattleHUDUI.E_HUDColor_Type type)
    {
        m_ColorType = type;
        if(m_hudText)
        {
            // Friend text uses the LocalPlay pool and recycles under the battle HUD's
            // m_PlayerHpRoot. Enemy and EnemyPet both use the Enemy pool but differ in sprite
            // prefix and width. Any other type only updates m_ColorType.
            if (type == BattleHUDUI.E_HUDColor_Type.Friend)
            {
                m_hudText.mSpritePrefix = "zj";
                m_hudText.bloodSpriteName = "biaoxie";
                m_hudText.SpritesWidth = m_hudText.spritesWidth;
                m_hudText.mPoolType = MUHUDHP.E_PoolType.LocalPlay;
                m_hudText.recycleRoot = ComponentSingleton<BattleHUDUI>.Ins.m_accessor.m_PlayerHpRoot;
            }
            else if (type == BattleHUDUI.E_HUDColor_Type.Enemy)
            {
                m_hudText.mSpritePrefix = "gw";
                m_hudText.bloodSpriteName = string.Empty;
                m_hudText.SpritesWidth = m_hudText.spritesWidth;
                m_hudText.mPoolType = MUHUDHP.E_PoolType.Enemy;
            }
            else if(type == BattleHUDUI.E_HUDColor_Type.EnemyPet)
            {
                m_hudText.mSpritePrefix = "cw";
                m_hudText.bloodSpriteName = string.Empty;
                m_hudText.SpritesWidth = m_hudText.petSpritesWidth;
                m_hudText.mPoolType = MUHUDHP.E_PoolType.Enemy;
            }

        }
    }
}
