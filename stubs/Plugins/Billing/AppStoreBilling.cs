// Billing stand-in: the app store's payment service (StoreKit's payment queue, Google Play billing)
// that the game's pay manager asks to buy a recharge product. Not the store: it takes no money, so a
// purchase is never paid and fails, unless a test's own call to SetPaid(true) says the player paid.
// A paid purchase gets a new transaction id and a receipt naming the product, the order and the
// transaction, as the store hands them back.
using System;
using System.Text;

public static class AppStoreBilling
{
    static bool ms_paid;
    static int ms_lastTransaction;

    /// <summary>
    /// For tests only: whether the player pays the purchases asked for from now on.
    /// </summary>
    public static void SetPaid(bool paid)
    {
        ms_paid = paid;
    }

    /// <summary>
    /// Buys the product for the game's order: onPaid gets the receipt and the transaction id, or
    /// onFailed the reason.
    /// </summary>
    public static void Purchase(string productId, string orderId, Action<string, string> onPaid, Action<string> onFailed)
    {
        if (!ms_paid)
        {
            onFailed("unpaid");
            return;
        }
        string transactionId = (++ms_lastTransaction).ToString();
        string receipt = Convert.ToBase64String(Encoding.UTF8.GetBytes("{\"product\":\"" + productId + "\",\"order\":\"" + orderId + "\",\"transaction\":\"" + transactionId + "\"}"));
        onPaid(receipt, transactionId);
    }
}
