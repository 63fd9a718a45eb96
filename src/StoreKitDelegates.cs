/// <summary>
/// Delegate signatures for store callbacks: loaded products, restore completion or failure, and
/// per-product transaction outcomes; failure handlers also receive an error message.
/// </summary>
public delegate void ProductsLoadedEventHandler(StoreKitProduct[] products);

public delegate void RestoreCompletedEventHandler();

public delegate void RestoreFailedEventHandler(string errorMessage);

public delegate void TransactionCancelledEventHandler(string productIdentifier);

public delegate void TransactionFailedEventHandler(string productIdentifier, string errorMessage);

public delegate void TransactionPurchasedEventHandler(string productIdentifier);

public delegate void TransactionRestoredEventHandler(string productIdentifier);
