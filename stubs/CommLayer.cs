// Stand-in for the maker's communication layer assembly: the read call, its message and result.
// The device behind it is MemoryImageDevice.
using System;
using NetworkLayout;

namespace CommLayer
{
    public enum Result
    {
        Ready,
        Failed
    }

    public class CommunicationMessage
    {
        public NetworkNode Node { get; set; }
        public ushort DC { get; set; }
        public byte Addr { get; set; }
        public byte[] Data { get; set; }
        public Result Result { get; set; }
    }

    public interface ICommunicationManager
    {
        void DataContainerRead(NetworkNode node, ushort dataContainer, byte address, byte size,
                               Action<CommunicationMessage> callback, object transactionIdCallback = null);
    }
}

namespace CommLayer.DataCollector
{
    // Only imported by this project's files; no member of it is called.
    internal static class NamespaceMarker { }
}

namespace CommLayerInterface
{
    // Only imported by this project's files; no member of it is called.
    internal static class NamespaceMarker { }
}
