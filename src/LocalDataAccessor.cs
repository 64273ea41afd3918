/*
 * Stores guest account credentials per game group in one PlayerPrefs string under the guest_list
 * key. Records are separated by "<span>", and the fields inside a record by "<guest>", in the
 * order group ID, account, password. The getter scans the records for a group ID. The saver
 * rebuilds the whole string, replacing, appending or removing that group's record.
 */
using System;
using UnityEngine;

public class LocalDataAccessor 
{		
	private const string SPLIT_PARAM = "<span>";
    private const string GUEST_PARAM = "<guest>";
	
	private static string[] SPLIT_PARAM_ARR = new string[] { SPLIT_PARAM };
	public static string[] GUEST_PARAM_ARR  = new string[] { GUEST_PARAM };
	
	/*
	*	根据游戏组ID 获取 游客的 帐号和密码
	*	return string[0] {"登录帐号", "登录密码"}
	*/
	public static string[] getGuestAccPassByGroupId (string gid) 
	{
		// When nothing is stored, the default empty string makes the method return null.
		string guestListStr = PlayerPrefs.GetString(E_LOCAL_DATA.guest_list.ToString(), string.Empty);
		
		if (string.IsNullOrEmpty (guestListStr) == false) {			
			// For example, "g1<guest>a<guest>p<span>" splits into "g1<guest>a<guest>p" and a
			// trailing empty piece, which does not match a non-empty group ID.
			string[] splits = guestListStr.Split (SPLIT_PARAM_ARR, StringSplitOptions.None);
			
			string splitInfo = null;
			int i;
			
			for (i = 0; i < splits.Length; i++) {
				splitInfo = splits [i];
				if (splitInfo != null) {					
					string[] guestArr = splitInfo.Split (GUEST_PARAM_ARR, StringSplitOptions.None);
					// The first matching record wins. The result is {account, password}, taken
					// from fields 1 and 2.
					if (guestArr != null && guestArr [0] == gid) {
						return new string[]{guestArr [1], guestArr [2]};	
					}					
				}
			}
		}
		
		return null;
	}
	
	/*
	*	保存 登录游戏组 游客的 帐号和密码
	*/
	public static void saveGuestAccPassByGroupId (string gid, string guestAcc, string guestPass) {
		string guestListStr = PlayerPrefs.GetString(E_LOCAL_DATA.guest_list.ToString(), string.Empty);
		
		if (guestListStr != null) {			
			string[] splits = guestListStr.Split (SPLIT_PARAM_ARR, StringSplitOptions.None);
			
			string splitInfo = null;
			int i;
            string guestListNewStr = string.Empty;
            // Records whether the group already had a record, so that a new one is appended only
            // when none was found.
            bool existGid = false; // 存在登录游戏组的帐号信息标志
						
			for (i = 0; i < splits.Length; i++) {
				splitInfo = splits [i];
				if (splitInfo != null) {					
					string[] guestArr = splitInfo.Split (GUEST_PARAM_ARR, StringSplitOptions.None);
					if (guestArr != null && guestArr [0] == gid) {
                        existGid = true;                        
                        
                        // 更新、替换某游戏组的登录帐号信息 或 清除登录的游客帐号信息
                        if (string.IsNullOrEmpty (guestAcc)) {    // 非游客状态等于空                                                        
                            continue;
                        } else {
                            guestListNewStr += gid + GUEST_PARAM + guestAcc + GUEST_PARAM + guestPass + SPLIT_PARAM;
                        }                       
                        continue;
                                                
					} else {
						// 其他游戏组的帐号信息
						guestListNewStr += splitInfo + SPLIT_PARAM;                        
					}					
				}
			}
            
            // 不存在该登录游戏组的帐号信息
            if (!existGid && !string.IsNullOrEmpty (guestAcc)) {
                 guestListNewStr += gid + GUEST_PARAM + guestAcc + GUEST_PARAM + guestPass + SPLIT_PARAM;
            }    
            
            PlayerPrefs.SetString(E_LOCAL_DATA.guest_list.ToString(), guestListNewStr);
            
                       
		}
		
	}
    
    
    /*
    *	清除本地登录游戏组信息
    */
    private static void cleanGuestListData()
    {        
        PlayerPrefs.SetString(E_LOCAL_DATA.guest_list.ToString(), "");    
    }
    
    
	
}
