// A plain stand-in for the app store's billing, which can't be reached here: every purchase is
// refused as unpaid. Only a test's own call sets Paid.
public static class AppStoreBilling
{
    public static bool Paid;

    public static bool Purchase(string productId) => Paid;
}
