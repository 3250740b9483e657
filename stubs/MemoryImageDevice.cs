// Stand-in for the lighting control gear on the other end of the communication layer. It serves
// every read from the memory image (data container -> bytes) its creator hands it, and answers
// synchronously. A container it does not hold, or a range past its end, fails.
using System;
using System.Collections.Generic;
using NetworkLayout;

namespace CommLayer
{
    public class MemoryImageDevice : ICommunicationManager
    {
        private readonly Dictionary<ushort, byte[]> _memory;

        public MemoryImageDevice(Dictionary<ushort, byte[]> memory)
        {
            _memory = memory;
        }

        public void DataContainerRead(NetworkNode node, ushort dataContainer, byte address, byte size,
                                      Action<CommunicationMessage> callback, object transactionIdCallback = null)
        {
            var message = new CommunicationMessage { Node = node, DC = dataContainer, Addr = address, Result = Result.Failed };
            byte[] container;
            if (_memory.TryGetValue(dataContainer, out container) && address + size <= container.Length)
            {
                message.Data = new byte[size];
                Array.Copy(container, address, message.Data, 0, size);
                message.Result = Result.Ready;
            }
            callback(message);
        }
    }
}
