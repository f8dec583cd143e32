// Stand-in for store billing. The store lists the products of the inapp table, as it knows them when
// it starts, at the table's prices. A purchase is answered unpaid, unless a test's own call makes the
// store pay. Not the billing library's code.
using System.Collections.Generic;
using System.Globalization;

/// <summary>
/// The store: prices, known products and purchases.
/// </summary>
public class PaymentManager : MonoSingleton<PaymentManager>
{
    public static event System.Action<bool, string, float> OnPurchasedComplete;

    Dictionary<string, float> products = new Dictionary<string, float>();
    bool willPay = false;

    void Awake()
    {
        foreach (var row in TableManager.Instance.GetData().inapp_list)
        {
            products[NJUtil.GetINAPPCode(row)] = row.price;
        }
    }

    /// <summary>
    /// For a test: the store takes the payment.
    /// </summary>
    public void SetWillPay(bool pay)
    {
        willPay = pay;
    }

    /// <summary>
    /// The price of that inapp table row, as the store lists it.
    /// </summary>
    public string GetPriceString(int productIndex)
    {
        var row = TableManager.Instance.GetData().inapp_list.Find(item => item.idx == productIndex);
        return "$" + products[NJUtil.GetINAPPCode(row)].ToString("0.00", CultureInfo.InvariantCulture);
    }

    public bool IsCorrectInAppSetting(string code)
    {
        return products.ContainsKey(code);
    }

    public void BuyProductID(string code)
    {
        System.Console.WriteLine("[store] buy {0}: {1}", code, willPay ? "paid" : "unpaid");
        if (OnPurchasedComplete != null)
        {
            OnPurchasedComplete(willPay, code, willPay ? products[code] : 0);
        }
    }
}
