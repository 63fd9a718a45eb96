// Stand-in for the StoreKit plug-in's StoreKitProduct: a product of the App Store as the plug-in
// describes it. Nothing here talks to a store: no product is ever loaded and no purchase ever
// succeeds, so the game stays unpaid.
public class StoreKitProduct
{
}
