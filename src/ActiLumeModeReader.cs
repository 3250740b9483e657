/*
 * Reads the list of modes a network node reports and keeps only those the node marks as available,
 * through a chain of asynchronous data container reads. BeginModeRead queues one read per layout
 * address. Each completion handler either issues the next queued read or moves on, so only one
 * request is outstanding at a time. Mode values from this first pass are then checked in a second
 * pass that reuses the same queue, reading the address map entry at each mode's position. The
 * results are joined into ActiveModes before ModesRead is raised.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using Utility.Types;

internal class ActiLumeModeReader 
{
    private readonly NetworkNode _node;
    private readonly ICommunicationManager _commManager;
    private readonly List<int> _modes;
    /// <summary>
    /// Mode values collected in the first pass, in read order; the second pass reads availability
    /// for each one by its position in this list.
    /// </summary>
    private readonly List<int> _temporaryModes;
    private readonly List<bool> _modesAvailability;
    private readonly ModeLayout _layout;
    /// <summary>
    /// Pending reads for the current pass; both passes share it, and each pass clears and refills
    /// it.
    /// </summary>
    private readonly Queue<CommunicationMessage> _keysToRead;

    internal ActiLumeModeReader(NetworkNode node, ICommunicationManager commManager)
    {
        _node = node;
        _commManager = commManager;
        _modes = new List<int>();
        ActiveModes = new List<int>();
        _layout = SetupLayout();
        _temporaryModes = new List<int>();
        _keysToRead = new Queue<CommunicationMessage>();
        _modesAvailability = new List<bool>();
    }

    internal event EventHandler<EventArgs> ModesRead;

    internal List<int> ActiveModes { get; private set; }

    internal void BeginModeRead()
    {
        // set up modes
        _modes.Clear();
        _temporaryModes.Clear();
        _keysToRead.Clear();
        ActiveModes.Clear();

        // One read is queued per layout address, but SafeDequeue issues them one at a time, each
        // from the previous read's completion.
        foreach (var x in _layout.Addresses)
        {
            _keysToRead.Enqueue(new CommunicationMessage()
            {
                Node = _node,
                DC = _layout.DataContainer,
                Addr = (byte)x
            });
        }

        SafeDequeue();
    }

    private void SafeDequeue()
    {
        // Issues the next read only while the queue holds more than the configured count;
        // otherwise the first pass ends and the availability pass starts.
        if (_keysToRead.Count > ResourceAccess.GetInt(2))
        {
            var data = _keysToRead.Dequeue();
            _commManager.DataContainerRead(data.Node, data.DC, data.Addr, (byte)ResourceAccess.GetInt(5), HandleReadKeyComplete);
        }
        else
        {
            AddAvailableModes();
        }
    }

    private void HandleReadKeyComplete(CommunicationMessage message)
    {
        // read response
        if (ResourceAccess.GetInt(5) == (int)message.Result)
        {
            var data = message.Data[ResourceAccess.GetInt(2)];
            
            // Only a value above the threshold counts as a mode and continues the pass; a lower
            // value or a failed result ends the first pass early, and AddAvailableModes then drops
            // any addresses still queued.
            if (data > ResourceAccess.GetInt(2))
            {
                _temporaryModes.Add(data);
                SafeDequeue();
            }
            else
            {
                AddAvailableModes();
            }
        }
        else
        {
            AddAvailableModes();
        }
    }

    private void AddAvailableModes()
    {
        // retrieves availability of any modes
        var index = ResourceAccess.GetInt(2);

        _modesAvailability.Clear();
        _keysToRead.Clear();

        // One availability read is queued for each collected mode, using the address map entry at
        // the same index, so the map needs at least as many entries as modes collected.
        while (index < _temporaryModes.Count)
        {
            _keysToRead.Enqueue(new CommunicationMessage()
            {
                Node = _node,
                DC = _layout.DataContainer,
                Addr = (byte)_layout.AddressMap[index]
            });
            index += ResourceAccess.GetInt(5);
        }

        SafeGetAvailableModesDequeue();
    }

    private void SafeGetAvailableModesDequeue()
    {
        if (_keysToRead.Count > ResourceAccess.GetInt(2))
        {
            var data = _keysToRead.Dequeue();
            _commManager.DataContainerRead(data.Node, data.DC, data.Addr, (byte)ResourceAccess.GetInt(5), HandleReadAvailableModesComplete);
        }
        else
        {
            AddActiLumeModes();
        }
    }

    private void HandleReadAvailableModesComplete(CommunicationMessage message)
    {
        if (ResourceAccess.GetInt(5) == (int)message.Result)
        {
            // The masked byte counts as available only when it equals the mask itself, meaning
            // every masked bit is set.
            var available = message.Data[ResourceAccess.GetInt(2)] & ResourceAccess.GetInt(5);

            _modesAvailability.Add(available == ResourceAccess.GetInt(5));
        }

        // A failed read adds no flag, but the pass still continues, which leaves the availability
        // list shorter than the mode list.
        SafeGetAvailableModesDequeue();
    }

    private void AddActiLumeModes()
    {
        // Modes are paired with availability flags by index, which only lines up when every
        // availability read succeeded; otherwise no mode is added and the event still fires with
        // ActiveModes empty.
        if (_temporaryModes.Count == _modesAvailability.Count)
        {
            var index = ResourceAccess.GetInt(2);

            while (index < _temporaryModes.Count)
            {
                if (_modesAvailability[index])
                {
                    ActiveModes.Add(_temporaryModes[index]);
                }

                index += ResourceAccess.GetInt(5);
            }
        }

        // ModesRead is raised on every path that reaches here, including when no mode was read.
        OnModesRead();
    }

    private void OnModesRead()
    {
        if (null != ModesRead)
        {
            ModesRead(this, new EventArgs());
        }
    }

    private ModeLayout SetupLayout()
    {
        var addresses = new List<int>();
        // Both address ranges include their end values and use the same step.
        for (var offset = ResourceAccess.GetInt(15); offset <= ResourceAccess.GetInt(16); offset += ResourceAccess.GetInt(5)) 
        {
            addresses.Add(offset);
        }

        var addressMap = new List<int>();
        for (var offset = ResourceAccess.GetInt(17); offset <= ResourceAccess.GetInt(18); offset += ResourceAccess.GetInt(5)) 
        {
            addressMap.Add(offset);
        }

        return new ModeLayout()
        {
            DataContainer = MessageAddresses.ToAddress(ResourceAccess.GetInt(19), ResourceAccess.GetInt(20)),
            Addresses = addresses,
            AddressMap = addressMap
        };
    }

    /// <summary>
    /// Layout built once in the constructor: the container to read, the addresses for the first
    /// pass, and the availability addresses for the second.
    /// </summary>
    private class ModeLayout
    {
        internal ushort DataContainer { get; set; }
        internal List<int> Addresses { get; set; }
        internal List<int> AddressMap { get; set; }
    }
}
