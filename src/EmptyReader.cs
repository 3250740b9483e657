/*
 * A reader with nothing to fetch. Its bank id and version come from resource values, and Start
 * raises VersionRead at once on the caller's thread without using the node, connection or token.
 */
using CapabilitiesModule;

internal class EmptyReader : CapabilityReader
{
    internal override ushort MemoryBankId => (ushort)ResourceAccess.GetInt(2);

    internal override MemoryBankVersion Version
    {
        get
        {
            return new MemoryBankVersion(ResourceAccess.GetInt(2), ResourceAccess.GetInt(2));
        }
    }

    internal override void Start(NetworkLayout.NetworkNode node, CommLayer.ICommunicationManager commManager, Utility.Types.CancellationToken cancellationToken)
    {
        OnVersionRead();
    }
}
