using CommLayer;
using CommLayerInterface;
using NetworkLayout;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Utility.Types;

/// <summary>
/// This class reads the capabilities of a node and updates the list with the capabilities available
/// </summary>
internal class CapabilitiesReader
{
    /// <summary>
    /// Stores the node being read
    /// </summary>
    private readonly NetworkNode _node;

    private readonly ICommunicationManager _commManager;
    private readonly List<FeatureCode> _capabilities;
    private readonly CapabilityIndex _layout;
    private readonly Queue<CommunicationMessage> _keysToRead;
    private readonly List<ushort> _nonRespondingMemoryBanks;
    private readonly CancellationToken _cancellationToken;

    internal CapabilitiesReader(
        NetworkNode node,
        ICommunicationManager commManager,
        Dictionary<MemoryBankId, int> memoryBankVersions,
        CancellationToken cancellationToken,
        List<FeatureCode> capabilitiesToFilter = null)
    {
        _cancellationToken = cancellationToken;
        _node = node;
        _commManager = commManager;
        _keysToRead = new Queue<CommunicationMessage>();
        // The optional filter is handed to the layout here, so the banks and entries are chosen
        // once and reused by every call to Begin.
        _layout = new MemoryBankCapabilityIndex(memoryBankVersions).GetBanksForNode(node, capabilitiesToFilter);
        _capabilities = new List<FeatureCode>();
        _nonRespondingMemoryBanks = new List<ushort>();
    }

    /// <summary>
    /// Event that gets invoked when the capabilities are read
    /// </summary>
    internal event EventHandler<EventArgs> CapabilitiesReadCompleted;

    /// <summary>
    /// Property that returns the capabilities that were read
    /// </summary>
    internal List<FeatureCode> Capabilities
    {
        get { return _capabilities; }
    }

    /// <summary>
    /// Prepare for a capabilities build
    /// </summary>
    internal void Begin()
    {
        ReadMemoryBanks();
    }

    /// <summary>
    /// Read the capabilities from the node.
    /// </summary>
    private void ReadMemoryBanks()
    {
        // Clearing all three collections lets Begin be called again without mixing in results from
        // an earlier run.
        _capabilities.Clear();
        _nonRespondingMemoryBanks.Clear();
        _keysToRead.Clear();
        foreach (MemoryBankId memoryBank in _layout.SubCapabilityGroups.Keys)
        {
            if (CheckIfCancelled())
            {
                return;
            }

            ushort dc = memoryBank.Address;
            List<CapabilityEntry> capabilityList =
                _layout.SubCapabilityGroups[memoryBank]
                    .OrderBy(x => x.Address)
                    .ToList();

            // Within each bank, entries are queued in ascending address order, and each address is
            // narrowed to a byte for the request.
            foreach (CapabilityEntry capability in capabilityList)
            {
                _keysToRead.Enqueue(new CommunicationMessage { Node = _node, DC = dc, Addr = (byte)capability.Address });
            }
        }

        SendRequestForCapabilities();
    }

    /// <summary>
    /// Method sends the read requests by Data Container
    /// </summary>
    private void SendRequestForCapabilities()
    {
        CommunicationMessage message;

        if (CheckIfCancelled())
        {
            return;
        }

        // An empty queue ends the flag phase and starts the version phase. Each request is sent
        // only from the previous callback, so one read is outstanding at a time.
        if (!_keysToRead.Any())
        {
            ReadMemoryBankVersions();
            return;
        }

        message = _keysToRead.Dequeue();

        // Once any read in a bank has failed, its remaining addresses are dequeued without sending
        // a request.
        if (_nonRespondingMemoryBanks.Contains(message.DC))
        {
            SendRequestForCapabilities();
            return;
        }

        _commManager.DataContainerRead(message.Node, message.DC, message.Addr, (byte)ResourceAccess.GetInt(5), ByContainerRead);
    }

    /// <summary>
    /// Processes the read for a capability
    /// </summary>
    /// <param name="message">Message received from DataCollector</param>
    private void ByContainerRead(CommunicationMessage message)
    {
        if (CheckIfCancelled())
        {
            return;
        }

        // Any other result marks the whole bank as not responding.
        if ((int)message.Result != ResourceAccess.GetInt(5))
        {
            _nonRespondingMemoryBanks.Add(message.DC);
            SendRequestForCapabilities();
            return;
        }

        BitArray data = new BitArray(message.Data);

        // A reply of another length adds nothing, and reading goes on with the next address.
        if (data.Length != ResourceAccess.GetInt(6))
        {
            SendRequestForCapabilities();
            return;
        }

        int index = 0;
        while (index < data.Length)
        {
            if (data[index])
            {
                // Single throws unless exactly one bank in the layout has this address.
                List<CapabilityEntry> capabilities =
                    _layout.SubCapabilityGroups.Where(x => x.Key.Address == message.DC)
                        .Select(x => x.Value)
                        .Single();
                CapabilityEntry capability = capabilities.Find(x => x.Address == message.Addr);
                List<FeatureCode> matchingCapabilities = capability.Capabilities;

                // The bit position selects the feature from the entry's list. A set bit past the
                // end of that list adds the default feature code.
                _capabilities.Add(index < matchingCapabilities.Count
                    ? matchingCapabilities[index]
                    : default(FeatureCode));
            }

            if (CheckIfCancelled())
            {
                return;
            }

            index += ResourceAccess.GetInt(5);
        }

        SendRequestForCapabilities();
    }

    /// <summary>
    /// Method to queue the version reads of the memory banks.
    /// </summary>
    private void ReadMemoryBankVersions()
    {
        // The version phase starts with an empty queue and an empty non-responding list. It reads
        // address 0 of each single-feature bank.
        _keysToRead.Clear();
        _nonRespondingMemoryBanks.Clear();
        foreach (MemoryBankId memoryBank in _layout.CapabilityByKey.Keys)
        {
            if (CheckIfCancelled())
            {
                return;
            }

            _keysToRead.Enqueue(new CommunicationMessage { Node = _node, DC = memoryBank.Address, Addr = 0 });
        }

        ReadKeys();
    }

    /// <summary>
    /// Method sends the request for reading the versions of memory banks.
    /// </summary>
    private void ReadKeys()
    {
        CommunicationMessage keyToRead;

        if (CheckIfCancelled())
        {
            return;
        }

        if (!_keysToRead.Any())
        {
            OnCapabilitiesReadCompleted();
            return;
        }

        keyToRead = _keysToRead.Dequeue();

        _commManager.DataContainerRead(keyToRead.Node, keyToRead.DC, keyToRead.Addr, (byte)ResourceAccess.GetInt(5), ByKeyRead);
    }

    /// <summary>
    /// Method called on receiving the read response for the memory bank version.
    /// </summary>
    /// <param name="message">The communication message.</param>
    private void ByKeyRead(CommunicationMessage message)
    {
        if (CheckIfCancelled())
        {
            return;
        }

        // A failed version read only leaves out that bank's feature, and reading continues with
        // the next bank.
        if ((int)message.Result != ResourceAccess.GetInt(5))
        {
            ReadKeys();
            return;
        }

        //Read capabilities for the memory bank.
        KeyValuePair<MemoryBankId, FeatureCode> keyValuePair =
            _layout.CapabilityByKey.Where(
                x => x.Key.Address == message.DC).Single();

        // The feature mapped to the bank that answered is added. The Single above throws if no
        // bank or several banks share the address.
        _capabilities.Add(keyValuePair.Value);
        ReadKeys();
    }

    /// <summary>
    /// Raises the event signalling that the capabilities were read
    /// </summary>
    private void OnCapabilitiesReadCompleted()
    {
        // Copying the handler first keeps a concurrent unsubscribe from leaving a null delegate
        // between the check and the call.
        EventHandler<EventArgs> handler = CapabilitiesReadCompleted;

        if (handler == null)
        {
            return;
        }

        handler(this, new EventArgs());
    }

    /// <summary>
    /// Checks the status of the cancellation token and clears pending requests
    /// </summary>
    /// <returns>True if build should be cancelled, false otherwise.</returns>
    private bool CheckIfCancelled()
    {
        if (!_cancellationToken.IsCancellationRequested)
        {
            return false;
        }

        // Cancellation still raises the completion event, with an empty capability list, and it
        // empties the layout's key map.
        _keysToRead.Clear();
        _capabilities.Clear();
        OnCapabilitiesReadCompleted();
        _layout.CapabilityByKey.Clear();
        return true;
    }
}
