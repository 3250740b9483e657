using CapabilitiesModule;

/// <summary>
/// Base for readers that fetch a bank version from a node and signal completion through
/// VersionRead2.
/// </summary>
internal abstract class CapabilityReader
{
    internal abstract ushort MemoryBankId { get; }

    internal abstract MemoryBankVersion Version { get; }

    internal abstract void Start(NetworkLayout.NetworkNode node, CommLayer.ICommunicationManager commManager, Utility.Types.CancellationToken cancellationToken);

    internal event System.EventHandler<System.EventArgs> VersionRead2;

    protected void Read()
    {
        // Without a subscriber the event is not raised.
        if (VersionRead2 != null)
        {
            VersionRead2(this, new System.EventArgs());
        }

    }
}
