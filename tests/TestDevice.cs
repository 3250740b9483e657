using System;
using System.Collections.Generic;
using CommLayer;
using NetworkLayout;
using Utility.Types;

// The device stand-in with a memory image the test fills; it records the containers it was asked
// for, can request cancellation once a given number of reads have been answered, and can hold
// its answers until the test runs them, as a device that answers later does.
internal class TestDevice : ICommunicationManager
{
    private readonly Dictionary<ushort, byte[]> _image = new Dictionary<ushort, byte[]>();
    private readonly MemoryImageDevice _device;

    internal TestDevice()
    {
        _device = new MemoryImageDevice(_image);
    }

    internal List<ushort> Reads { get; } = new List<ushort>();

    internal CancellationToken Token { get; } = new CancellationToken();

    internal int CancelAfterReads { get; set; } = -1;

    internal Queue<Action> HeldAnswers { get; set; }

    internal byte[] Container(int dataContainer)
    {
        byte[] bytes;
        if (!_image.TryGetValue((ushort)dataContainer, out bytes))
        {
            _image[(ushort)dataContainer] = bytes = new byte[256];
        }
        return bytes;
    }

    // The properties and capabilities bank the tests read, at the version its catalogs start from.
    internal static readonly int Bank = ResourceAccess.GetInt(112);

    internal static Dictionary<MemoryBankId, int> Versions()
    {
        return new Dictionary<MemoryBankId, int> { { new MemoryBankId((ushort)Bank), ResourceAccess.GetInt(5) } };
    }

    internal static DeviceNode Node()
    {
        return new DeviceNode
        {
            Type = (ProtocolType)ResourceAccess.GetInt(5),
            DeviceType = new List<DeviceType> { (DeviceType)ResourceAccess.GetInt(5) }
        };
    }

    public void DataContainerRead(NetworkNode node, ushort dataContainer, byte address, byte size,
                                  Action<CommunicationMessage> callback, object transactionIdCallback = null)
    {
        Reads.Add(dataContainer);
        if (Reads.Count == CancelAfterReads)
        {
            Token.IsCancellationRequested = true;
        }
        if (HeldAnswers != null)
        {
            HeldAnswers.Enqueue(() => _device.DataContainerRead(node, dataContainer, address, size, callback, transactionIdCallback));
            return;
        }
        _device.DataContainerRead(node, dataContainer, address, size, callback, transactionIdCallback);
    }
}
