using CapabilitiesModule;

/// <summary>
/// Base for readers that fetch a bank version from a node and signal completion through
/// VersionRead.
/// </summary>
internal abstract class CapabilityReader
{
    internal abstract ushort MemoryBankId { get; }

    internal abstract MemoryBankVersion Version { get; }

    internal abstract void Start(NetworkLayout.NetworkNode node, CommLayer.ICommunicationManager commManager, Utility.Types.CancellationToken cancellationToken);

    internal event System.EventHandler<System.EventArgs> VersionRead;

    protected void OnVersionRead()
    {
        // Without a subscriber the event is not raised.
        if (VersionRead != null)
        {
            VersionRead(this, new System.EventArgs());
        }

    }
}
