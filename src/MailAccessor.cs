/*
 * Holds inspector-assigned references for a mail screen as a UIAccessorBase component. These cover
 * the mail list and its scroll view, the capacity and empty-list labels, the open mail's sender,
 * subject, body and attachments, and the claim buttons. It has no behaviour.
 */
using UnityEngine;
using Common;
using Msg.ClientMessage;
using Game;
using GCGame;
using GCGame.Table;
using Obj;
using GameData;

public class MailAccessor : UIAccessorBase
{
	//正文部分
	public Transform m_mailContentRoot;//正文内容节点
	public UITableEX m_mailFilesEX;//邮件列表
	public UILabel m_mailSpaceValue;//邮箱容量
	public UISprite m_mailC_Logo;//发件人头像
	public UILabel m_mailC_sender;//发件人名字
	public UILabel m_mailC_Sebject;//邮件标题
	public UILabel m_mailC_data;//邮件内容
	public UITableEX m_mailC_AccessoryEx;//附带物品列表
	public UIButton m_btnRecvMail;//领取按钮
	public UIButton m_batchGetItemsBtn;//批量领取按钮
	public UILabel m_lblNoMail;//无邮件提示文字
	public Transform m_attachTitle;
    public UIScrollView m_fileScrollView;
	public UIPanel m_mailDataPanel;
}
