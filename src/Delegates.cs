/// <summary>
/// Declares callback signatures only: seven named handlers for product, restore and transaction
/// events, each taking nothing or one string, then generic void and bool-returning families.
/// </summary>
public delegate void HProductsLoadedEventHandler();
public delegate void HRestoreCompletedEventHandler();
public delegate void HRestoreFailedEventHandler(string errorMessage);
public delegate void HTransactionCancelledEventHandler(string productIdentifier);
public delegate void HTransactionFailedEventHandler(string errorMessage);
public delegate void HTransactionPurchasedEventHandler(string identifier);
public delegate void HTransactionRestoredEventHandler(string productIdentifier);

/// <summary>
/// The Handler overloads differ only in arity, from zero up to three typed parameters.
/// </summary>
public delegate void Handler();
public delegate void Handler<T1>(T1 param1);
public delegate void Handler<T1, T2>(T1 param1, T2 param2);
public delegate void Handler<T1, T2, T3>(T1 param1, T2 param2, T3 param3);

/// <summary>
/// LoopHandler mirrors Handler but returns bool, so each call hands a result back to its invoker.
/// </summary>
public delegate bool LoopHandler();
public delegate bool LoopHandler<T1>(T1 param1);
public delegate bool LoopHandler<T1, T2>(T1 param1, T2 param2);
public delegate bool LoopHandler<T1, T2, T3>(T1 param1, T2 param2, T3 param3);
