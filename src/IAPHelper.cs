/*
 * Forwards in-app purchase receipts to the server and keeps a copy in PlayerPrefs until they are
 * removed. A combined receipt string is split into an order id, a server receipt and an optional
 * transaction id. The server receipt is sent in chunks of at most 250 bytes, followed by a balance
 * refresh. The entry is then appended to one PlayerPrefs string stored under a single key.
 * removeReceipt rewrites that string without the matching entries, and cleanSavedReceipt empties
 * it.
 */
using System;
using UnityEngine;


public class IAPHelper
{
    /// <summary>
    /// Created lazily by Ins on first access and reused after that.
    /// </summary>
    private static IAPHelper m_instance = null;

    // 充值收据的分隔符
    private const string SPLIT_PARAM = "<span>";
    /// <summary>
    /// Wrapped in an array because string.Split with a string separator takes a string array.
    /// </summary>
    private static String[] SPLIT_PARAM_ARR = new String[] { SPLIT_PARAM };

    // 保存在本地的充值收据暂时使用此字符串作为部分数据的分隔符
    public static string[] ORDER_PARAM_ARR = new String[] { ORDER_PARAM };
    /// <summary>
    /// Separates order id, receipt and transaction id within one entry, both in incoming receipts
    /// and in stored data; being const, it is already set when ORDER_PARAM_ARR above is
    /// initialized.
    /// </summary>
    private const string ORDER_PARAM = "<order>";
    
    private const string TRANSACTION_PARAM = "<tid>";

    private const string RECEIPTS_KEY = "receipts";

    public static IAPHelper Ins
    {
        get
        {
            if (m_instance == null)
            {
                m_instance = new IAPHelper();
            }
            return m_instance;
        }
    }

	private string m_recentOrderId;
	/// <summary>
	/// Holds the order id from the last sendAndSaveReceipt call and stays null until then.
	/// </summary>
	public string recentOrderId
	{
		get
		{
			return m_recentOrderId;
		}
	}

    public void sendAndSaveReceipt(string receipt)
    {
        // Input is expected as orderId, ORDER_PARAM, server receipt, then optionally ORDER_PARAM
        // and a transaction id; at least two parts are needed because index 1 is read
        // unconditionally.
        string[] receiptDatas = receipt.Split(ORDER_PARAM_ARR, StringSplitOptions.None);
        string orderId = receiptDatas[0];
        this.m_recentOrderId = orderId;
        
        string serverReceipt = receiptDatas[1];
        string transactionId = string.Empty;
        if (receiptDatas.Length >= 3)
        {
            transactionId = receiptDatas[2];
        }
        // The receipt is sent first and then stored; the stored entry stays until removeReceipt or
        // cleanSavedReceipt drops it.
        sendReceipt(serverReceipt, transactionId);

        saveReceipt(serverReceipt, orderId, transactionId);
    }

    private void saveReceipt(string receipt, string orderId, string transactionId)
    {
        string cachedReceipts = PlayerPrefs.GetString(RECEIPTS_KEY);

        if (cachedReceipts == null)
            cachedReceipts = string.Empty;

        // Entries without a transaction id are stored with two fields, so readers treat the third
        // field as optional; every entry ends with SPLIT_PARAM, so splitting the whole string
        // leaves a trailing empty piece.
        if (string.IsNullOrEmpty(transactionId))
        {
            cachedReceipts += orderId + ORDER_PARAM + receipt + SPLIT_PARAM;
        }
        else
        {
            cachedReceipts += orderId + ORDER_PARAM + receipt + ORDER_PARAM + transactionId + SPLIT_PARAM;
        }

        PlayerPrefs.SetString(RECEIPTS_KEY, cachedReceipts);
    }

    public void cleanSavedReceipt()
    {
        PlayerPrefs.SetString(RECEIPTS_KEY, string.Empty);
    }

    /// <summary>
    /// Returns null when nothing is stored; otherwise the result includes the trailing empty piece
    /// after the last separator.
    /// </summary>
    private string[] getUnsentReceipts()
    {
        string cachedReceipts = PlayerPrefs.GetString(RECEIPTS_KEY);
        if (string.IsNullOrEmpty(cachedReceipts))
            return null;

        string[] receiptArr = cachedReceipts.Split(SPLIT_PARAM_ARR, StringSplitOptions.None);
        return receiptArr;
    }

    public void checkUnsentReceipt()
    {
    }

    /// <summary>
    /// Rebuilds the stored string, keeping every entry except the matching ones: entries with a
    /// transaction id match only on transactionId, and entries without one match only on orderId.
    /// Example: stored "A&lt;order&gt;r1&lt;order&gt;T1&lt;span&gt;B&lt;order&gt;r2&lt;span&gt;"
    /// with orderId "B" and transactionId "T9" keeps A (T1 differs) and drops B.
    /// </summary>
    public void removeReceipt(string orderId, string transactionId)
    {
        // An empty orderId stops here even when transactionId alone could match an entry.
        if (string.IsNullOrEmpty(orderId))
        {
            Logger.Log("removeReceipt orderId is empty:" + orderId, null);
            return;
        }
            

        string cachedReceipts = PlayerPrefs.GetString(RECEIPTS_KEY);

        if (cachedReceipts == null)
        {
            Logger.Log("removeReceipt no receipt data exist", null);
            return;
        }
        
        string[] receiptData = cachedReceipts.Split(SPLIT_PARAM_ARR, StringSplitOptions.None);

        string receiptStr = null;
        string transidStr = null;
        string orderIdStr = null;
        string currentData = null;

        string newCachedReceipts = string.Empty;

        for (int i = 0; i < receiptData.Length; i++)
        {
            currentData = receiptData[i];
            // Skips the empty piece after the final separator.
            if (string.IsNullOrEmpty(currentData))
                continue;
            string[] currentDatas = currentData.Split(IAPHelper.ORDER_PARAM_ARR, StringSplitOptions.None);
            if (currentDatas.Length > 0)
            {
                orderIdStr = currentDatas[0];
                receiptStr = currentDatas[1];

                if (currentDatas.Length >= 3)
                {
                    transidStr = currentDatas[2];

                    if (transidStr == transactionId)
                    {
                        Logger.Log("remove iap order:" + orderIdStr + "\n tid:" + transidStr, null);

                    }
                    else
                    {
                        newCachedReceipts += orderIdStr + ORDER_PARAM + receiptStr + ORDER_PARAM + transidStr + SPLIT_PARAM;
                    }
                }
                else if (orderIdStr == orderId)
                {
                    Logger.Log("remove iap order:" + orderIdStr, null);
                }
                else
                {
                    newCachedReceipts += orderIdStr + ORDER_PARAM + receiptStr + SPLIT_PARAM;
                }
            }
        }
        // Kept entries are written back in their original order.
        PlayerPrefs.SetString(RECEIPTS_KEY, newCachedReceipts);
        Logger.Log("removed iap order end", null);
    }

    /// <summary>
    /// Receipts of up to 250 UTF-8 bytes go out in one message, and longer ones are cut into
    /// 250-byte slices sent in order. Example: 600 bytes gives count 2 and remainder 100, so count
    /// becomes 3 with slices of 250, 250 and 100. For 500 bytes, count is 2 and the zero remainder
    /// is reset to 250, so the last slice is full.
    /// </summary>
    private void sendReceipt(string receipt, string transactionId)
    {
        byte[] bytes = System.Text.Encoding.UTF8.GetBytes(receipt);
        int byteLen = System.Text.Encoding.UTF8.GetBytes(receipt).Length;
        Logger.Log("[iap] sendReceipt byteslen:" + byteLen, null);
        if (byteLen <= 250)
        {
            NetworkProxy.SendMsg(new CGAppStorePayReceipt() { receipt = receipt }, false, true);

        }
        else
        {
            int count = byteLen / 250;
            int yushu = byteLen % 250;
            if (yushu != 0)
            {
                count++;
            }
            else
            {
                yushu = 250;
            }
            for (int i = 0; i < count; i++)
            {
                if (i == count - 1)
                {

                    byte[] subBytes = new byte[yushu];
                    Array.Copy(bytes, i * 250, subBytes, 0, yushu);
                    string subStr = System.Text.Encoding.UTF8.GetString(subBytes);
                    NetworkProxy.SendMsg(new CGAppStorePayReceipt() { receipt = subStr }, false, true);
                }
                else
                {
                    byte[] subBytes = new byte[250];
                    Array.Copy(bytes, i * 250, subBytes, 0, 250);
                    string subStr = System.Text.Encoding.UTF8.GetString(subBytes);
                    NetworkProxy.SendMsg(new CGAppStorePayReceipt() { receipt = subStr }, false, true);
                }
            }
        }

        // Sent only after all receipt pieces have gone out.
        sendRefreshMsg(transactionId);
    }

    private static void sendRefreshMsg(string transactionId)
    {
        // Only the transaction id is filled in, and it is empty when the receipt carried none; all
        // other fields are empty strings.
        NetworkProxy.SendMsg(new CGRefreshBalanceReq() { orderID = transactionId, paymentType = string.Empty, nonce = string.Empty, paymentSeq = string.Empty, signData = string.Empty, signature = string.Empty }, true, false);
    }
}
