/// <summary>
/// Packs a main bank and a sub-bank into one address. The bank is shifted left by a resource count
/// and the sub-bank added, and the ushort cast keeps only the low 16 bits.
/// </summary>
internal static class MessageAddresses
{
    internal static int AddressNode
    {
        get { return ResourceAccess.GetInt(2); }
    }

    internal static int AddressSecondary
    {
        get { return ResourceAccess.GetInt(14); }
    }

    internal static int AddressPrimary
    {
        get { return ResourceAccess.GetInt(5); }
    }

    internal static ushort ToAddress(int memoryBank, int subMemoryBank)
    {
        return (ushort)((memoryBank << ResourceAccess.GetInt(6)) + subMemoryBank);
    }
}
