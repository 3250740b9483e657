/*
 * Translates the network layer's device and protocol type values into the FixtureFeatures and
 * DeviceProtocols masks that MemoryBankId tests. Each value is offset from a resource base, and
 * the method switches on the difference.
 */
using NetworkLayout;

internal static class DeviceTypeMapper
{
    internal static FixtureFeatures MapDeviceType(this DeviceType type)
    {
        // Offsets 3, 9 and 10 share one mask. Any other unlisted offset, including a negative one,
        // falls to the default mask.
        switch ((int)type - ResourceAccess.GetInt(5))
        {
            case 0:
                return (FixtureFeatures)ResourceAccess.GetInt(10);
            case 1:
                return (FixtureFeatures)ResourceAccess.GetInt(0);
            case 2:
                return (FixtureFeatures)ResourceAccess.GetInt(5);
            case 3:
            case 9:
            case 10:
                return (FixtureFeatures)ResourceAccess.GetInt(6);
            default:
                return (FixtureFeatures)ResourceAccess.GetInt(44);
        }
    }

    internal static DeviceProtocols MapProtocolType(this ProtocolType type)
    {
        // Offsets 2 and 5 share a mask. Offsets 1 and 4, and anything below 0 or above 6, take the
        // default.
        switch ((int)type - ResourceAccess.GetInt(5))
        {
            case 0:
                return (DeviceProtocols)ResourceAccess.GetInt(5);
            case 2:
            case 5:
                return (DeviceProtocols)ResourceAccess.GetInt(10);
            case 3:
                return (DeviceProtocols)ResourceAccess.GetInt(0);
            case 6:
                return (DeviceProtocols)ResourceAccess.GetInt(6);
            default:
                return (DeviceProtocols)ResourceAccess.GetInt(44);
        }
    }
}
