/*
 * Reads two one-byte values from one memory bank of a network node, the last addressable location
 * and a content version, and reports them through OnVersionRead as a MemoryBankVersion. Start
 * resets the results and queues two reads. HandleCommunication sends the head of the queue, and
 * HandleCommunicationDone stores the reply and sends the next, so only one read is outstanding at
 * a time. Cancellation is checked before each send and after each reply.
 */
using System;
using System.Collections.Generic;
using CapabilitiesModule;
using CommLayer;
using CommLayer.DataCollector;
using CommLayerInterface;
using NetworkLayout;
using Utility.Types;

internal class MemoryBankReader : CapabilityReader
{
    private readonly ushort _memoryBankId;
    /// <summary>
    /// Pending reads, taken in FIFO order; Start queues the last-location read before the
    /// content-version read.
    /// </summary>
    private readonly Queue<CommunicationMessage> _keysToRead;
    private CancellationToken _cancellationToken;
    private NetworkNode _node;
    private ICommunicationManager _commManager;
    private int _memoryBankLastAddressableLocation;
    private int _memoryBankContentVersion;

    internal MemoryBankReader(int mb, int subMb)
    {
        // The mb and subMb values are combined into one address, used as the DC of every message.
        _memoryBankId = MessageAddresses.ToAddress(mb, subMb);
        _keysToRead = new Queue<CommunicationMessage>();
    }

    internal override ushort MemoryBankId => _memoryBankId;
    internal override MemoryBankVersion Version => new MemoryBankVersion(_memoryBankLastAddressableLocation, _memoryBankContentVersion);
    /// <summary>
    /// Exposed so VersionedMemoryBankReader can build its Version from the content version alone.
    /// </summary>
    protected int ContentVersion => _memoryBankContentVersion;

    internal override void Start(NetworkNode node, ICommunicationManager commManager, CancellationToken cancellationToken)
    {
        _cancellationToken = cancellationToken;
        _node = node;
        _commManager = commManager;
        // Resetting here keeps values from an earlier Start from leaking into this run when a read
        // fails or is cancelled.
        _memoryBankLastAddressableLocation = 0;
        _memoryBankContentVersion = 0;
        _keysToRead.Clear();

        // A reader started already cancelled still ends through OnVersionRead, with both values zero.
        if (_cancellationToken.IsCancellationRequested)
        {
            base.OnVersionRead();
            return;
        }

        CommunicationMessage lastLocationMsg = new CommunicationMessage
        {
            Node = _node,
            DC = _memoryBankId,
            Addr = (byte)MessageAddresses.AddressNode
        };

        CommunicationMessage contentVersionMsg;
        // A bank whose id equals the value from ResourceAccess.GetInt(123) has its content version
        // read from the primary address; every other bank uses the secondary one.
        if (_memoryBankId == ResourceAccess.GetInt(123))
        {
            contentVersionMsg = new CommunicationMessage
            {
                Node = _node,
                DC = _memoryBankId,
                Addr = (byte)MessageAddresses.AddressPrimary
            };
        }
        else
        {
            contentVersionMsg = new CommunicationMessage
            {
                Node = _node,
                DC = _memoryBankId,
                Addr = (byte)MessageAddresses.AddressSecondary
            };
        }

        _keysToRead.Enqueue(lastLocationMsg);
        _keysToRead.Enqueue(contentVersionMsg);

        HandleCommunication();
    }

    private void HandleCommunication()
    {
        if (ShouldTerminateCommunication())
        {
            return;
        }

        if (_keysToRead.Count > 0)
        {
            CommunicationMessage message = _keysToRead.Dequeue();
            // Asks for one item; the reply arrives in HandleCommunicationDone, which calls back
            // here for the next key.
            _commManager.DataContainerRead(message.Node,
                                            message.DC,
                                            message.Addr,
                                            1,
                                            HandleCommunicationDone,
                                            null);
        }
        else
        {
            // The queue is empty, so both reads have been handled and the results are reported.
            base.OnVersionRead();
        }
    }

    private void HandleCommunicationDone(CommunicationMessage message)
    {
        if (ShouldTerminateCommunication())
        {
            return;
        }

        // Any other result skips storing and leaves that value at the 0 from Start, and the
        // sequence still moves on.
        if (message.Result == Result.Ready)
        {
            if (message.Addr == MessageAddresses.AddressNode)
            {
                _memoryBankLastAddressableLocation = message.Data[0];
            }
            else if (message.Addr == MessageAddresses.AddressSecondary)
            {
                _memoryBankContentVersion = message.Data[0];
            }
            else if (message.Addr == MessageAddresses.AddressPrimary)
            {
                _memoryBankContentVersion = message.Data[0];
            }
        }

        HandleCommunication();
    }

    private bool ShouldTerminateCommunication()
    {
        if (_cancellationToken.IsCancellationRequested)
        {
            // Dropping the pending reads and raising OnVersionRead lets a waiting caller finish,
            // even though the values may still be 0.
            _keysToRead.Clear();
            base.OnVersionRead();
            return true;
        }

        return false;
    }
}
