/*
 * Reads the memory bank version numbers of one network node, one data container at a time, through
 * the communication manager, then raises VersionsRead. QueueReadRequests builds a fresh
 * VersionsByBank dictionary and queues a read for each bank of the given capability mode that
 * matches the node's device features and protocol. ReadNextVersion and HandleVersionRead then take
 * turns: each reply is matched by its container address to a bank key and stored, and the next
 * read is sent until the queue is empty. The cancellation token is checked before each send and on
 * each reply. Run QueueReadRequests before reading VersionsByBank, which stays null until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using CapabilitiesModule;

using CommLayer;
using CommLayerInterface;

using NetworkLayout;

using Utility.Types;

/// <summary>
///     Cihazların memory bank versiyonlarının okunmasından sorumlu dosya.
/// </summary>
internal class MemoryBankVersionsReader
{
    /// <summary>
    ///     memorybank version datacontainter
    /// </summary>
    private const byte MEMORYBANK_VERSION_ADDRESS = 3;

    /// <summary>
    ///     okunacak node
    /// </summary>
    private readonly NetworkNode _node;

    /// <summary>
    ///     communication manager
    /// </summary>
    private readonly ICommunicationManager _commManager;

    /// <summary>
    ///     okunacak mesajlarin kuyrugu
    /// </summary>
    private readonly Queue<CommunicationMessage> _keysToRead;

    /// <summary>
    ///     Cancellation token
    /// </summary>
    private readonly CancellationToken _cancellationToken;

    /// <param name="node">micropun bulundugu node node</param>
    /// <param name="commManager">communication manager</param>
    /// <param name="cancellationToken"> Cancellation token </param>
    internal MemoryBankVersionsReader(NetworkNode node, ICommunicationManager commManager, CancellationToken cancellationToken)
    {
        this._node = node;
        this._commManager = commManager;
        this._cancellationToken = cancellationToken;

        // Empty until QueueReadRequests fills it. ReadNextVersion drains it one entry at a time.
        this._keysToRead = new Queue<CommunicationMessage>();
    }

    #region Fields

    /// <summary>
    /// Memory bank versiyonları tamamlandığında tetiklenir
    /// </summary>
    internal event EventHandler VersionsRead;

    /// <summary>
    /// MemoryBankVersion datasını dictionary olarak dönderiyor
    /// </summary>
    internal Dictionary<MemoryBankId, int> VersionsByBank { get; private set; }

    #endregion

    #region Methods

    /// <summary>
    ///     Memorybank version datasının okunmasını baslatir
    /// </summary>
    /// <param name="mode"> Calisma modu </param>
    internal void QueueReadRequests(CapabilitiesMode mode)
    {
        // Each call replaces the dictionary, so results from an earlier pass are dropped rather
        // than merged.
        this.VersionsByBank = new Dictionary<MemoryBankId, int>();
        // This one-element default, the value looked up with key 44 cast to FixtureFeatures, is
        // used only when the node is not a DeviceNode.
        List<FixtureFeatures> currentModes = new List<FixtureFeatures> { (FixtureFeatures)ResourceAccess.GetInt(44) };

        DeviceNode node = this._node as DeviceNode;
        // The protocol comes from the node's Type whatever its concrete class is, so the protocol
        // filter applies to every node.
        DeviceProtocols variant = DeviceTypeMapper.MapProtocolType(this._node.Type);

        if (node != null)
        {
            // For a DeviceNode the default is discarded and the list becomes one mapped feature
            // per entry in node.DeviceType.
            currentModes.Clear();
            foreach (DeviceType deviceType in node.DeviceType)
            {
                currentModes.Add(DeviceTypeMapper.MapDeviceType(deviceType));
            }
        }

        // Clearing here keeps keys left from an earlier or cancelled pass out of this pass.
        this._keysToRead.Clear();

        foreach (MemoryBankId memoryBank in BankKeys.GetBanksForMode(mode))
        {
            // A bank is queued only if it passes both the device type check and the protocol
            // check. Queue order follows the order GetBanksForMode returns, and that is the order
            // the reads are sent.
            if (!memoryBank.SupportsDeviceTypes(currentModes))
            {
                continue;
            }

            if (!memoryBank.SupportsProtocol(variant))
            {
                continue;
            }

            // Only Node and DC are set. ReadNextVersion passes them back to DataContainerRead.
            this._keysToRead.Enqueue(new CommunicationMessage
            {
                Node = this._node,
                DC = memoryBank.Address
            });
        }

        // With nothing queued, ReadNextVersion raises VersionsRead at once, before this method returns.
        this.ReadNextVersion();
    }

    /// <summary>
    ///     Memory bank versiyonlarini okuyan fonksiyon.
    /// </summary>
    private void ReadNextVersion()
    {
        // When cancelled, CheckCancellationToken has already cleared the queue and raised
        // VersionsRead, so returning here ends the chain without another read.
        if (this.CheckCancellationToken())
        {
            return;
        }

        if (this._keysToRead.Any())
        {
            CommunicationMessage next = this._keysToRead.Dequeue();
            // Only one request is outstanding at a time. The reply goes to
            // HandleVersionRead, which calls ReadNextVersion again for the next key.
            this._commManager.DataContainerRead(next.Node, next.DC, (byte)ResourceAccess.GetInt(14), (byte)ResourceAccess.GetInt(5), this.HandleVersionRead, null);
        }
        else
        {
            // The queue is empty, so every queued read has had its reply handled and the pass is
            // complete.
            this.OnVersionsRead();
        }
    }

    /// <summary>
    ///     Memory bank versiyonlarini okur ve sözlüğe atar.
    /// </summary>
    /// <param name="message">okudugu datyi iceren mesaj.</param>
    private void HandleVersionRead(CommunicationMessage message)
    {
        // A reply that arrives after cancellation is dropped and no further read is sent.
        if (this.CheckCancellationToken())
        {
            return;
        }

        // Only a reply whose Result equals the value looked up with key 5 is stored. Any other
        // reply skips storage, but the chain still continues below, so that bank is simply absent
        // from VersionsByBank.
        if ((int)message.Result == ResourceAccess.GetInt(5))
        {
            // The reply's container address chooses the bank key. The checks run in order and the
            // first match wins. Each branch stores the single Data element at the index looked up
            // with key 2 as that bank's version.
            ushort dataContainer = message.DC;
            if (dataContainer == ResourceAccess.GetInt(112))
            {
                this.VersionsByBank.Add(BankKeys.BankA, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(143))
            {
                this.VersionsByBank.Add(BankKeys.BankB, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(142))
            {
                this.VersionsByBank.Add(BankKeys.BankC, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(115))
            {
                this.VersionsByBank.Add(BankKeys.BankD, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(13))
            {
                this.VersionsByBank.Add(BankKeys.BankF, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(120))
            {
                this.VersionsByBank.Add(BankKeys.BankG, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(121))
            {
                this.VersionsByBank.Add(BankKeys.BankH, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(144))
            {
                this.VersionsByBank.Add(BankKeys.BankJ, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(113))
            {
                this.VersionsByBank.Add(BankKeys.BankK, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(114))
            {
                this.VersionsByBank.Add(BankKeys.BankL, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(145))
            {
                this.VersionsByBank.Add(BankKeys.BankM, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(138))
            {
                this.VersionsByBank.Add(BankKeys.BankN, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(141))
            {
                this.VersionsByBank.Add(BankKeys.BankO, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(119))
            {
                this.VersionsByBank.Add(BankKeys.BankP, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(146))
            {
                this.VersionsByBank.Add(BankKeys.BankQ, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(139))
            {
                this.VersionsByBank.Add(BankKeys.BankR, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(117))
            {
                this.VersionsByBank.Add(BankKeys.BankS, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(111))
            {
                this.VersionsByBank.Add(BankKeys.BankT, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(147))
            {
                this.VersionsByBank.Add(BankKeys.BankU, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(118))
            {
                this.VersionsByBank.Add(BankKeys.BankV, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(148))
            {
                this.VersionsByBank.Add(BankKeys.BankW, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(140))
            {
                this.VersionsByBank.Add(BankKeys.BankX, message.Data[ResourceAccess.GetInt(2)]);
            }
            else if (dataContainer == ResourceAccess.GetInt(149))
            {
                this.VersionsByBank.Add(BankKeys.BankY, message.Data[ResourceAccess.GetInt(2)]);
            }
            else
            {
                // Any container not listed above is stored under BankI. Dictionary.Add throws
                // ArgumentException on a repeated key, so a second such container, or the same
                // bank twice in one pass, ends the chain with that exception.
                this.VersionsByBank.Add(BankKeys.BankI, message.Data[ResourceAccess.GetInt(2)]);
            }
        }

        // This runs whether or not a version was stored, so a failed read moves on to the next key
        // instead of stalling the pass.
        this.ReadNextVersion();
    }

    /// <summary>
    ///     VersionsRead eventi invoke eder
    /// </summary>
    private void OnVersionsRead()
    {
        // Copying to a local means a handler removed between the null check and the call cannot
        // leave a null delegate to invoke.
        EventHandler handler = this.VersionsRead;
        if (handler == null)
        {
            // With no subscribers, the pass ends without notifying anyone.
            return;
        }

        handler(this, new EventArgs());
    }

    /// <summary>
    ///     Cancellation Token Durumuna göre iptal etme
    /// </summary>
    /// <returns> iptal olup olmadığı bilgisi </returns>
    private bool CheckCancellationToken()
    {
        // Both callers return at once when this reports true, and in that case the event has
        // already been raised here.
        bool stop = this._cancellationToken.IsCancellationRequested;
        if (stop)
        {
            // Emptying the queue stops any later ReadNextVersion call from sending more reads.
            this._keysToRead.Clear();
            // Subscribers get VersionsRead on cancellation too, with VersionsByBank holding only
            // the versions stored so far.
            this.OnVersionsRead();
            // On cancellation the result comes from comparing the value looked up with key 5 to
            // zero.
            return ResourceAccess.GetInt(5) != 0;
        }

        // Without cancellation the result comes from the value looked up with key 2, compared to
        // zero.
        return ResourceAccess.GetInt(2) != 0;
    }
    #endregion
}
