/*
 * Holds one role's display setup: position, equipped item IDs with levels, wing, lists of
 * animation, voice and effect names, preload bundle paths and the idle animation. The avatar
 * getters resolve an item ID through ItemConfigManager and return that item's avatar_part. They
 * return an empty string when no item config comes back.
 */
using UnityEngine;

public class RoleDisplayConfig
{
    public int roleID
    {
        get;
        set;
    }
    public Vector3 position
    {
        get;
        set;
    }
    public int weaponID
    {
        get;
        set;
    }
    public int weaponLevel
    {
        get;
        set;
    }
    public int headID
    {
        get;
        set;
    }
    public int headLevel
    {
        get;
        set;
    }
    public int clothID
    {
        get;
        set;
    }
    public int clothLevel
    {
        get;
        set;
    }
    public int glovesID
    {
        get;
        set;
    }
    public int glovesLevel
    {
        get;
        set;
    }
    public int shoesID
    {
        get;
        set;
    }
    public int shoesLevel
    {
        get;
        set;
    }
    public int wingID
    {
        get;
        set;
    }
    public uint WingDressID
    {
        get;
        set;
    }
    public string[] showAnims
    {
        get;
        set;
    }
    public string[] showVoices
    {
        get;
        set;
    }
    public string[] showVFX
    {
        get;
        set;
    }
    /// <summary>
    /// RoleDisplayConfigManager fills this with exactly two entries, and either entry may be null.
    /// </summary>
    public string[] preloadAssetbundleList
    {
        get;
        set;
    }
    public string idleAnim
    {
        get;
        set;
    }

    /// <summary>
    /// Queries the item table again on every call; nothing is cached here.
    /// </summary>
    public string GetWeaponAvatar()
    {
        ItemConfig config = GetCFG(weaponID);
        return config != null ? config.avatar_part : string.Empty;
    }

    public string GetHeadAvatar()
    {
        ItemConfig config = GetCFG(headID);
        return config != null ? config.avatar_part : string.Empty;
    }

    public string GetClothAvatar()
    {
        ItemConfig config = GetCFG(clothID);
        return config != null ? config.avatar_part : string.Empty;
    }

    public string GetGlovesAvatar()
    {
        ItemConfig config = GetCFG(glovesID);
        return config != null ? config.avatar_part : string.Empty;
    }

    public string GetShoesAvatar()
    {
        ItemConfig config = GetCFG(shoesID);
        return config != null ? config.avatar_part : string.Empty;
    }

    /// <summary>
    /// The int ID is cast to uint unchecked, so -1 becomes 4294967295. An ID left at 0 is looked up
    /// as 0.
    /// </summary>
    private ItemConfig GetCFG(int id)
    {
        return ItemConfigManager.Instance().GetItemConfigFromCSV((uint)id);
    }
}
