// Stand-in for the maker's network layout assembly: the nodes a read is addressed to.
using System.Collections.Generic;

namespace NetworkLayout
{
    public enum ProtocolType { }

    public enum DeviceType { }

    public class NetworkNode
    {
        public ProtocolType Type { get; set; }
    }

    public class DeviceNode : NetworkNode
    {
        public List<DeviceType> DeviceType { get; set; } = new List<DeviceType>();
    }
}
