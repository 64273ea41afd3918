/*
 * Represents one day's entry in the login-reward row. SetConfigData stores the config, its
 * zero-based position and a click callback, writes the day label and sets three status sprites
 * from the claim state. OnClick passes the item back through that callback.
 */
using UnityEngine;
using System;
using GameData;

public class TotalLoginUpItem : MonoBehaviour
{
    private TotalLoginConfig _config;
    private int _index;
    private Action<TotalLoginUpItem> _clickCallback;

    public UISprite IconSprite;
    public UILabel DayLabel;
    public UISprite StateLabel;
    public UISprite SelectSprite;
    public Transform Offset;
    public UISprite RcvSprite;
    public UISprite TipSprite;
    public UISprite SBTipSprite;

    public int Index
    {
        get
        {
            return _index;
        }
    }
    public TotalLoginConfig Config
    {
        get
        {
            return _config;
        }
    }

    /// <summary>
    /// Does nothing until SetConfigData has supplied a callback.
    /// </summary>
    private void OnClick()
    {
        if (_clickCallback != null)
        {
            _clickCallback(this);
        }
    }

    public void SetConfigData(TotalLoginConfig config, int index, Action<TotalLoginUpItem> callback)
    {
        _config = config;
        _index = index;
        _clickCallback = callback;
        this.DayLabel.text = string.Format(GUIHelper.ParseStringTable(1050749), config.TotalDay);

        // Claimed shows only RcvSprite, and claimable shows both tip sprites. A state outside
        // these three cases leaves all three sprites unchanged.
        switch (config.stateType)
        {
            case TotalLoginConfig.ETpye.Geted:
                RcvSprite.enabled   = true;
                TipSprite.enabled   = false;
                SBTipSprite.enabled = false;
                break;
            case TotalLoginConfig.ETpye.WaitGet:
                RcvSprite.enabled   = false;
                TipSprite.enabled   = true;
                SBTipSprite.enabled = true;
                break;
            case TotalLoginConfig.ETpye.CanotGet:
                RcvSprite.enabled   = false;
                TipSprite.enabled   = false;
                SBTipSprite.enabled = false;
                break;
        }
    }
}
