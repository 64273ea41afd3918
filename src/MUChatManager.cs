/*
 * Carries chat messages between the network layer and the chat UI. MUChatManager subscribes in its
 * constructor to global events for incoming chat, system broadcasts, lock-time replies and UI
 * requests. Incoming chat and broadcasts become ChatData and pass through HandleAddChatToQueue,
 * which may play an announcement and then stores the message in a per-type queue capped at 10.
 * Messages in that queue are shown one per check, and only while ChatUI is visible. Outgoing chat
 * goes through SendChat, which blocks plain text during the lock window, fills in the sender and
 * sends a CGChat; join-copy messages also feed a separate team-match queue.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using UnityEngine;
using System.Linq;
using System.Reflection;

/// <summary>
/// fuctions:
///     管理聊天项界面的显示，包括接收聊天信息和发送聊天数据到；
/// </summary>
public class ChatData
{
    public ChatData(){}
	public E_ChatType type;
	public ulong senderRoleID;
	public uint senderVIP;
	public string sender;
	public ulong receiverRoleID;
	public string receiver;
	public string context;
	public ulong sendTime; // 以消息到达时的秒值为基准
	public string serverName;

	// 以消息到达时的Server时间(非sendTime)为基准，记录接收此消息时的年月日
	// 客户端需要判断此信息是否超过一天过期，过期则不能前往该副本
	public DateTime receiveYMD;

    // 若该消息过期，此Field被赋值为真
    public bool markCantJoin = false;

	/// <summary>
	/// Extra addition data: copied from the incoming chat on receive, and put on the outgoing
	/// CGChat only when it is not null.
	/// </summary>
	public CliChatInfo cci;
	public EChatAdditionTypeMobile chatAdditionType;
    /// <summary>
    /// For broadcasts both flags come from the mail config; ShowInWorldGrid is taken from the
    /// config only when the template has arguments.
    /// </summary>
    public bool priority = false;
    public bool ShowInWorldGrid = true;

	public ulong GetPrivateRoleID()
	{
		if (senderRoleID != MyPlayerInfo.Instance().RoleID)
			return senderRoleID;
		
		return receiverRoleID;
	}

	public string GetPrivateRoleName()
	{
		// Compares against the ID that GetPrivateRoleID picked, so the name always belongs to that
		// same party.
		if (GetPrivateRoleID() == senderRoleID)
			return sender;

		return receiver;
	}

	public string GetVIPStr()
	{
		// VIP level 3 gives "[V3]"; level 0 gives an empty string.
		if (senderVIP > 0)
		{
			return "[V" + senderVIP.ToString() + "]";
		}
		return string.Empty;
	}

    ///
    /// 将发送消息时，从服务端的GameServerTime和ReceiveYMD求出该消息过期时间；
    /// GameServerTime和ReceiveYMD是从服务端传过来的，表明服务端接受该消息时的时间；
    /// AddSeconds('double overTime')，在这个时间到来之前消息都是有效的，超时就无效；
    /// 
    public bool CheckCopyJoinIsOver(double overTime) 
    {
        // LocalTime是登录Login后，通过登入时GameServerTime的Field得到的时间("登入时客户端的Time + ServerTime")
        // 该时间一直在改变
        DateTime curTime = GameInfo.Instance().CurrentTime;
        Logger.Log(receiveYMD);
        Logger.Log("curTimen :" + curTime);

        // 过期时间
        DateTime endTime = receiveYMD.AddSeconds(overTime);
        Logger.Log("endTime :" + endTime);

        // Over when receiveYMD plus overTime is earlier than the current game time, or when
        // markCantJoin is set. With a receive time of 10:00:00 and overTime 3600, the end is
        // 11:00:00; exactly 11:00:00 still counts as valid.
        if (endTime < curTime || markCantJoin)
            return true;
        else
            return false;
    }

	/// <summary>
	/// Labels come from the string table; the result is only used in the log calls of SendChat and
	/// HandleOnReceiveChatData.
	/// </summary>
	public override string ToString()
	{
		return GUIHelper.ParseStringTable(1050077) + type.ToString() + "\nSender:" + sender + " Receiver:" + receiver + GUIHelper.ParseStringTable(1050078) + context + "  chatAdditionType:" + chatAdditionType.ToString();
	}
}

public class MUChatManager
{
	private static MUChatManager mInstance = null;
	/// <summary>
	/// Keyed by (int)E_ChatType; GetChatQueue creates each queue on first use, and AddChatToQueue
	/// keeps at most 10 pending messages in each.
	/// </summary>
	private Dictionary<int, Queue<ChatData>> m_ChatQueues = new Dictionary<int, Queue<ChatData>>();
    /// <summary>
    /// Join-copy messages waiting for TeamMatchUI; unlike the chat queues, this one has no cap.
    /// </summary>
    private Queue<ChatData> m_TeamMatchChatQueues = new Queue<ChatData>();

	/// <summary>
	/// Voice animation callbacks; EndPlayVoiceAnim clears both, so they must be assigned again
	/// before the next play.
	/// </summary>
	private System.Action OnPlayVoiceAnim;
	private System.Action OnEndPlayVoiceAnim;

	/// <summary>
	/// Handlers stay attached for the object's lifetime; Instance() builds the object on its first
	/// call.
	/// </summary>
	public MUChatManager()
	{
		GlobalEvent.Instance().OnReceiveChatData += new GlobalEvent.ReceiveChatDataHandler(HandleOnReceiveChatData);
		GlobalEvent.Instance().OnReceiveSystemBroadcast += new GlobalEvent.ReceiveSystemBroadcastHandler(HandleReceiveSystemBroadcast);
		GlobalEvent.Instance().OnLockChatLeftTimeDelegate += HandleLockChatLeftTime;

		GUIGlobalEventHandler.Instance().OnSendChatInfo += SendChat;
		GUIGlobalEventHandler.Instance().OnCheckChatQueue += CheckQueue;
		GUIGlobalEventHandler.Instance().OnRequestEquipDisplay += HandleOnRequestEquipDisplay;

        GUIGlobalEventHandler.Instance().OnCheckTeamMatchJoin_CopyQueues += CheckTeamMatchQueue;
	}

	public static MUChatManager Instance()
	{
		if (mInstance == null)
		{
			mInstance = new MUChatManager();
		}
		return mInstance;
	}

	//**************************新发的时候用******************************************
	private uint _LeftTime;
	/// <summary>
	/// Value of realtimeSinceStartup when the last lock reply arrived; IsLock measures the lock
	/// window from it.
	/// </summary>
	private float _rmbTime;
	public void SendMsg()
	{
		// The reply comes back through OnLockChatLeftTimeDelegate into HandleLockChatLeftTime.
		NetworkProxy.SendCGMobileLockChatLeftTimeReq();
	}

	public bool IsLock
	{
		get
		{
			// If 60 seconds arrive at realtime 100, sending stays locked until 160. Before any
			// reply _LeftTime is 0, so this is false.
			return (Time.realtimeSinceStartup - _rmbTime) < _LeftTime;
		}
	}

	private void HandleLockChatLeftTime(uint leftTime)
	{
		Logger.Log("++++HandleLockChatLeftTime++++ : " + leftTime);
		_LeftTime = leftTime;
		_rmbTime = Time.realtimeSinceStartup;
	}
	//**********************************************************************************

	private string FIELDNAME = "arg";

	#region Chat Interface
	/// <summary>
	/// Drops pending messages from both queues and resets the announcement UI; the Gotye caches are
	/// left as they are.
	/// </summary>
	public void OnReset()
	{
		m_ChatQueues.Clear();
        m_TeamMatchChatQueues.Clear();
		ComponentSingleton<AnnouncementUI>.Ins.Reset();
	}

	public void ClearMenuData()
	{
		ComponentSingleton<ChatUI>.Ins.Hide(true);
	}

	/// <summary>
	/// Never returns null; asking for a type that has no queue yet creates an empty one.
	/// </summary>
	private Queue<ChatData> GetChatQueue(E_ChatType type)
	{
		Queue<ChatData> chatQueue;
		if (m_ChatQueues.TryGetValue((int)type, out chatQueue))
		{
			return chatQueue;
		}
		
		chatQueue = new Queue<ChatData>();
		m_ChatQueues[(int)type] = chatQueue;
		return chatQueue;
	}
	
	private void HandleReceiveSystemBroadcast(GC_Mobile_SystemBroadcast systemBroadcast)
	{
		if (systemBroadcast == null)
		{
			return;
		}
		
		// Broadcasts whose reasonType has no mail config are dropped without any message.
		MailConfig mailConfig = MailConfigManager.Instance().GetMailConfigFromCSV((int)systemBroadcast.reasonType);
		if (mailConfig != null)
		{
			ChatData chatData = new ChatData();

			chatData.chatAdditionType = EChatAdditionTypeMobile.E_ADDITION_NULL;
                        
			// Format arguments are read by reflection from public fields arg0, arg1 and so on of
			// the broadcast; with argCount 2, arg0 and arg1 are read.
			if (mailConfig.argCount > 0)
			{
				string[] strArray = new string[mailConfig.argCount];
				
				Type t = typeof(GC_Mobile_SystemBroadcast);
				for (int i = 0; i < mailConfig.argCount; i++)
				{
					FieldInfo f = t.GetField(FIELDNAME + i);
					// If a field is missing the whole broadcast is dropped, even if a quick-enter
					// refresh already fired for an earlier argument.
					if (f == null)
					{
						return;
					}
					
					strArray[i] = f.GetValue(systemBroadcast).ToString();
					// The marker checks run on the raw argument text, before
					// AnalysisMailAndAnnouncementPrefix rewrites it in place through ref.
					// "manorid" with reason 68 or 69 refreshes union fight entry; "unionbossid"
					// with reason 34 refreshes union boss entry.
					if (strArray[i].Contains("manorid"))
					{
						Logger.Log("++++++++++++++++++++++领地战广播 systemBroadcast.reasonType:" + systemBroadcast.reasonType);
						if (systemBroadcast.reasonType == 68 || systemBroadcast.reasonType == 69)
						{
							//通知UI更新
							GUIGlobalEvent.Instance().RefreshUnionFightQuickEnter(0);
						}
					}
					else if (strArray[i].Contains("unionbossid"))
					{
						Logger.Log("++++++++++++++++++++++骑士团BOSS广播 systemBroadcast.reasonType:" + systemBroadcast.reasonType);
						if (systemBroadcast.reasonType == 34)
						{
							//通知UI更新
							GUIGlobalEvent.Instance().RefreshUnionBossQuickEnter(0, MainUI.E_QUICK_ENTER_TYPE.UNION);
						}
					}
					
					//将广播中的邮件解析
					GUIHelper.AnalysisMailAndAnnouncementPrefix(ref strArray[i]);
				}

                string contex = mailConfig.content;
                // Only the template loses its spaces; arguments are inserted afterwards and keep
                // theirs.
                if (LocalizationHelper.IsReplaceSpaceToNull())
                {
                    contex = mailConfig.content.Replace(" ", string.Empty);
                }

				// Placeholders in the template must stay below argCount, or string.Format throws a
				// FormatException.
				chatData.context = string.Format(contex, strArray);
                chatData.ShowInWorldGrid = mailConfig.showinworld;
			}
			else
			{
				// With no arguments the template is used as is, with no string.Format call, and
				// the message always shows in the world grid.
				chatData.context = mailConfig.content;
                chatData.ShowInWorldGrid = true;
			}

            chatData.priority = mailConfig.priority;
			// The System type makes HandleAddChatToQueue also play it as an announcement.
			chatData.type = E_ChatType.System; // 系统类型聊天
			chatData.sendTime = systemBroadcast.sendTime;
			HandleAddChatToQueue(chatData);
		}
	}

	/// <summary>
	/// Reached through OnSendChatInfo.
	/// </summary>
	private void SendChat(ChatData data)
	{
		// The lock only blocks plain messages (E_ADDITION_NULL); voice and other additions still
		// go out.
		if (IsLock && data.chatAdditionType == EChatAdditionTypeMobile.E_ADDITION_NULL)
		{
			Helper.showOpMsg(1017007);
			return;
		}

		// Sender fields are always overwritten from the local player, whatever the caller set.
		data.sender = MyPlayerInfo.Instance().Name;
		data.senderRoleID = MyPlayerInfo.Instance().RoleID;
		data.senderVIP = VipManager.Instance().VipLevel;
		Logger.Log("SendChat : " + data.ToString());
		CGChat chat = new CGChat();
		chat.srcName = data.sender;
		chat.srcRoleUID = data.senderRoleID;
		chat.vipLevel = (byte)(data.senderVIP);
		if (data.type == E_ChatType.Private)
		{
			chat.tgtName = data.receiver;
			chat.tgtRoleUID = data.receiverRoleID;
		}
		else
		{
			chat.tgtName = string.Empty;
		}
		
		// The server index travels in extInfo; receivers turn it back into serverName in
		// HandleOnReceiveChatData.
		if (data.type == E_ChatType.World)
		{
			chat.extInfo = (uint)(GameInfo.Instance().ServerIndex);
		}
		
		chat.chatType = (int)GUIHelper.CovertToSType(data.type);
		// Null or empty content is sent as an empty string.
		chat.chatCont = string.IsNullOrEmpty(data.context) ? string.Empty : data.context;
		chat.sendTime = data.sendTime;
		chat.chatAdditionType = (int)data.chatAdditionType;
		if (data.cci != null)
		{
			chat.cliChatInfo = data.cci;
		}

		NetworkProxy.SendMsg(chat, false, false);
		// Own private messages are filtered out when they come back from the server (see
		// HandleOnReceiveChatData), so they are queued locally here. sendTime becomes seconds
		// since midnight of game time, so 13:05:20 gives 47120; the CGChat has already gone out
		// with the previous value.
		if (data.type == E_ChatType.Private)
		{
			DateTime dtNow = GameInfo.Instance().CurrentTime;
			data.sendTime = (ulong)new TimeSpan(dtNow.Hour, dtNow.Minute, dtNow.Second).TotalSeconds;
			HandleAddChatToQueue(data);
		}
	}

	private void HandleOnReceiveChatData(GCChat chat)
	{
		// Drops messages from the local player's own name with raw chatType 1, which the log marks
		// as private; SendChat has already queued these locally.
		if (chat.sourcePlayerName == MyPlayerInfo.Instance().Name && chat.chatType == 1)
		{
			Logger.Log("Private MySelf Send ,  retrun!!!");
			return;
		}
		
		//test warning
		if (chat.sourcePlayerName == "tester2")
		{
			Logger.Log("tester2 warnning , Return !!!");
			return;
		}
		
		ChatData chatData = new ChatData();
		chatData.sender = chat.sourcePlayerName;
		chatData.senderVIP = chat.vipLevel;
		chatData.receiver = chat.targetPlayerName;
		chatData.senderRoleID = chat.sourcePlayerID;
		chatData.receiverRoleID = chat.targetPlayerID;
		chatData.context = chat.chatCont;
		// Converts the network chat type to the client's E_ChatType.
		chatData.type = GUIHelper.CovertToCType((EChatTypeMobile)(chat.chatType));

		// 时间为Server发送时的秒值
		chatData.sendTime = chat.sendTime;

		// 得到接收此消息时，Server的年月日（客户端不能自己用Now来填充这Data(代表接受消息时"Server"时间)）
		// 时间是包含年月日的
		chatData.receiveYMD = GameInfo.Instance().CurrentTime;
            
		if (chatData.type == E_ChatType.World)
		{
			// Resolved name is later attached to the text by GUIHelper.AttachChannelName.
			chatData.serverName = GameInfo.Instance().getServerName(chat.extInfo);
		}
		
		chatData.chatAdditionType = (EChatAdditionTypeMobile)chat.chatAdditionType;
		chatData.cci = chat.cliChatInfo;

		Logger.Log("HandleOnReceiveChatData : " + chatData.ToString());
		//判断为副本进入
                
        if (chatData.chatAdditionType == EChatAdditionTypeMobile.E_ADDITION_JOIN_COPY)
        {
            // Join-copy messages go into the team-match queue and also into the normal chat queue
            // below.
            HandleAddJoin_CopyToTeamMatchQueue(chatData);
        }

		HandleAddChatToQueue(chatData);
	}

	/// <summary>
	/// Common path for all displayed messages. World text is rewritten in place with its channel
	/// name, System and World messages are played as announcements, and then the message is stored
	/// and one queued message of that type is offered to the UI.
	/// </summary>
	private void HandleAddChatToQueue(ChatData data)
	{
		if (data.type == E_ChatType.World)
		{
			data.context = GUIHelper.AttachChannelName(data.context, data.type, data.serverName);
		}
		
		if (data.type == E_ChatType.System || data.type == E_ChatType.World)
		{
			ComponentSingleton<AnnouncementUI>.Ins.PlayAnnouncement(data);
		}

		AddChatToQueue(data);
        CheckQueue(data.type);
	}

    private void HandleAddJoin_CopyToTeamMatchQueue(ChatData data)
    {
        // Enqueue first, then try to show the head of the queue while TeamMatchUI is visible.
        m_TeamMatchChatQueues.Enqueue(data);
        CheckTeamMatchQueue();
    }

	private uint GetSendTime()
	{
		DateTime dtNow = GameInfo.Instance().CurrentTime;
        // Seconds since midnight of game time, so 01:00:30 gives 3630.
        return (uint)new TimeSpan(dtNow.Hour, dtNow.Minute, dtNow.Second).TotalSeconds;
	}

	private void AddChatToQueue(ChatData data)
	{
        Queue<ChatData> queue = GetChatQueue(data.type);
		// With 10 messages pending, the oldest is dropped before the new one goes in, so a queue
		// never holds more than 10.
		if (queue.Count >= 10)
        {
			queue.Dequeue();
		}
		queue.Enqueue(data);
	}

	private void ShowChatData(ChatData data)
	{
		GUIGlobalEvent.Instance().ShowChatData(data);
	}


	/// <summary>
	/// Shows at most one message per call, and only while ChatUI is visible; the rest wait. The UI
	/// can pull further messages through OnCheckChatQueue.
	/// </summary>
	private void CheckQueue(E_ChatType type)
	{
		if (!ComponentSingleton<ChatUI>.Ins.IsShowAndActive())
		{
			return;
		}
        
        Queue<ChatData> queue = GetChatQueue(type);
		if (queue.Count > 0)
		{
			ChatData cd = queue.Dequeue();
			ShowChatData(cd);
		}
	}

    /// <summary>
    /// Same one-at-a-time rule for join-copy messages, reachable through
    /// OnCheckTeamMatchJoin_CopyQueues.
    /// </summary>
    private void CheckTeamMatchQueue()
    {
        if (!ComponentSingleton<TeamMatchUI>.Ins.IsShowAndActive())
        {
            return;
        }
        if (m_TeamMatchChatQueues.Count > 0)
        {
            ChatData data = m_TeamMatchChatQueues.Dequeue();
            if (data != null)
            {
                GUIGlobalEvent.Instance().ShowChatDataToTeamMatch(data);
            }
        }
    }
    #endregion

	private void HandleOnRequestEquipDisplay()
	{
		// Passes every bag equipment item to the display as an array.
		List<UIItem> uiItemList = BagManager.Instance().getAllBagEquipList();
		GUIGlobalEvent.Instance().InitEquipDisplay(uiItemList.ToArray());
	}

	#region Gotye Interface

	//The max message object Cache
	private const int GotyeMessageMax = 20;

	/// <summary>
	/// Per-target message list capped at GotyeMessageMax; with 20 entries the oldest is removed
	/// before adding.
	/// </summary>
	private class GotyeMessageListCache
	{
		public MUGotyeSendTarget type;
		public List<GotyeMessageCache> msgList = new List<GotyeMessageCache>();

		public void AddMsgToList(GotyeMessageCache msgCache)
		{
			if(msgList.Count >= GotyeMessageMax)
			{
				msgList.RemoveAt(0);
			}
			msgList.Add(msgCache);
		}
	}

	private class GotyeMessageCache
	{
		private bool hasDownload = false;

		/// <summary>
		/// Always returns false.
		/// </summary>
		public bool needDownload()
		{
			return false;
		}

		public bool HasDownload()
		{
			return hasDownload;
		}
		
		public void SetDownload(bool hasD)
		{
			hasDownload = hasD;
		}
	}

	/// <summary>
	/// One entry per send target; GetGotyeMessageListCache returns null when no entry matches, as
	/// List.Find does.
	/// </summary>
	private List<GotyeMessageListCache> gotyeMsgs = new List<GotyeMessageListCache>();
	
	private GotyeMessageListCache GetGotyeMessageListCache(MUGotyeSendTarget type)
	{
		return gotyeMsgs.Find( (GotyeMessageListCache x) => { return x.type == type; } );
	}

	private GotyeMessageCache GetGotyeCache(MUGotyeSendTarget type, long msgID)
	{
		// Always returns null.
		return null;
	}

	public void ClearAllGotyeMessageCache()
	{
		// Empties each target's message list but keeps the target entries themselves.
		for (int i = 0, len = gotyeMsgs.Count; i < len; ++i)
		{
			gotyeMsgs[i].msgList.Clear();
		}
	}

	/// <summary>
	/// Builds a union voice message with join-copy addition info; because its addition is not
	/// E_ADDITION_NULL, the chat lock does not stop it in SendChat.
	/// </summary>
	public void TestChatVoice()
	{
		ChatData data = new ChatData();
		data.type = E_ChatType.Union;
		data.chatAdditionType = EChatAdditionTypeMobile.E_ADDITION_VOICE;
		data.cci = new CliChatInfo();
		data.cci.additionInfo1 = new CliChatInfo_JoinCopy();
		data.cci.additionInfo1.bigMapID = 123456;
		data.cci.additionInfo1.teamID = 2;
		SendChat(data);
	}

	public void StopTalk(bool send)
	{
	}

	public void StartTalk()
	{		
	}
	
	public void SetMsgSendTarget( MUGotyeSendTarget targetType )
	{
	}

	public void PlayVoiceAnim()
	{
		if (OnPlayVoiceAnim != null)
		{
			OnPlayVoiceAnim();
		}
	}

	/// <summary>
	/// Runs the end callback, then clears both callbacks, so a later PlayVoiceAnim does nothing
	/// until they are set again.
	/// </summary>
	public void EndPlayVoiceAnim()
	{
		if (OnEndPlayVoiceAnim != null)
		{
			OnEndPlayVoiceAnim();
		}
		OnPlayVoiceAnim = null;
		OnEndPlayVoiceAnim = null;
	}
	#endregion
}
