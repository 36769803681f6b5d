using UnityEngine;



/// <summary>
/// Callback function signature for asynchronous transaction processing
/// </summary>
public delegate void MTXTransactionCallback(NimbleBridge_MTXTransaction transaction);
/// <summary>
/// Receives only an error, with no transaction, unlike MTXTransactionCallback.
/// </summary>
public delegate void MTXRefreshReceiptCallback(NimbleBridge_Error error);
