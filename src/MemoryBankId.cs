/*
 * A memory bank key: a packed address plus protocol and device-type masks, each defaulting to one
 * resource value until set. A node matches when a mask shares at least one bit with it. An empty
 * device-type list never matches.
 */
using System.Collections.Generic;
using System.Linq;

internal class MemoryBankId
{
    internal MemoryBankId(ushort id)
    {
        Address = id;
        Protocol = (DeviceProtocols)ResourceAccess.GetInt(44);
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(44);
    }

    internal ushort Address { get; private set; }

    internal DeviceProtocols Protocol { get; set; }

    internal FixtureFeatures DeviceType { get; set; }

    internal bool SupportsDeviceTypes(List<FixtureFeatures> memoryBankDeviceTypes)
    {
        return memoryBankDeviceTypes.Any(memoryBankDeviceType => (DeviceType & memoryBankDeviceType) != 0);
    }

    internal bool SupportsProtocol(DeviceProtocols protocol)
    {
        return (Protocol & protocol) != 0;
    }
}
