/*
 * Starts store purchases by item id and location, or by FTUE pack type, with one helper callback
 * that can be set or cleared.
 */
using System;

public interface IStorePurchaseHelper : ILoggable
{
    void Reset();

    void Purchase(string itemId, PurchaseLocationEnum purchaseLocation);

    void Purchase(StoreManager.FtuePackType type);

    void SetHelperCallback(Action callback);

    void ClearHelperCallback();
}
