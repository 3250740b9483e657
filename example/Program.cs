/*
 * Seeds an in-memory image of 256-byte containers, builds a device over it, then starts six
 * readers in turn, each subscribed to its completion event before it is started so that a result
 * raised during the start call is still printed. Versions from the first reader feed the
 * capabilities and properties loaders, with one fixed bank used when none arrive, and one
 * DeviceProperties instance is shared by the properties loader and the access-level reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CapabilitiesModule;
using CommLayer;
using DeviceLayerInterface;
using NetworkLayout;
using Utility.Types;

// Runs the library's jobs against the device stand-in and prints what each event delivered.
internal static class Program
{
    private static void Main()
    {
        var image = new Dictionary<ushort, byte[]>();
        // Returns the container's array, creating a zeroed 256-byte array on first use; keys are
        // cut to ushort, and later calls return the same array, so writes to it accumulate.
        Func<int, byte[]> container = dc => image.TryGetValue((ushort)dc, out var b) ? b : image[(ushort)dc] = new byte[256];
        int properties = ResourceAccess.GetInt(112);
        // Offsets must stay below 256, the array size, or the write throws.
        container(properties)[ResourceAccess.GetInt(10) + 1] = 0x40;
        container(properties)[ResourceAccess.GetInt(29)] = 0x04;
        container(properties)[ResourceAccess.GetInt(85) + 1] = 0x40;
        container(0xC801)[ResourceAccess.GetInt(2)] = 0;
        byte[] bank = container(MessageAddresses.ToAddress(ResourceAccess.GetInt(19), ResourceAccess.GetInt(5)));
        bank[MessageAddresses.AddressNode] = 3;
        bank[MessageAddresses.AddressSecondary] = 7;

        var device = new MemoryImageDevice(image);
        var token = new CancellationToken();
        var node = new DeviceNode { Type = (ProtocolType)ResourceAccess.GetInt(5), DeviceType = new List<DeviceType> { (DeviceType)ResourceAccess.GetInt(5) } };

        var versionsReader = new MemoryBankVersionsReader(node, device, token);
        bool versionsRead = false;
        versionsReader.VersionsRead += (s, e) => versionsRead = true;
        versionsReader.QueueReadRequests(CapabilitiesMode.Default);
        // The flag is read as soon as QueueReadRequests returns, so an event raised later would
        // still print no event.
        Console.WriteLine(versionsRead ? $"J2 versions: {versionsReader.VersionsByBank.Count} banks" : "J2 versions: no event");
        // With no event or no banks, one bank is assumed: the properties container at version
        // GetInt(5).
        var versions = versionsRead && versionsReader.VersionsByBank.Count > 0
            ? versionsReader.VersionsByBank
            : new Dictionary<MemoryBankId, int> { { new MemoryBankId((ushort)properties), ResourceAccess.GetInt(5) } };

        var capabilities = new CapabilitiesLoader(node, device, versions, token);
        capabilities.FeaturesLoaded += (s, e) => Console.WriteLine(
            $"J1 features: [{string.Join(", ", capabilities.FeatureResults.Select(f => f.FeatureSettings.FeatureId))}], sub-capabilities: {capabilities.SubCapabilities.Count}");
        capabilities.BeginLoad();

        // The J3 and J5 handlers both print from this one instance.
        var props = new DeviceProperties();
        var propertiesLoader = new PropertiesLoader(node, device, versions, token);
        propertiesLoader.ReadCompleted += (s, e) => Console.WriteLine(
            $"J3 properties: BiMinDimLevel={props.BiMinDimLevel}, AvailableInterfaces=[{string.Join(", ", props.AvailableInterfaces)}]");
        propertiesLoader.SetDeviceProperties(props);

        var mechanism = new AccessMechanismReader(device);
        mechanism.AccessMechanismReturned += (s, e) => Console.WriteLine($"J4 access mechanism: {mechanism.DeviceAccessMechanism}");
        mechanism.ReadAccessMechanism(node);

        var level = new DeviceAccessLevelReader(node, device, token);
        level.AccessLevelWasDetermined += (s, e) => Console.WriteLine($"J5 access level required: {props.AccessLevelRequired}");
        level.ApplyDeviceProperties(props);

        var composite = new CompositeReader(new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(5)), new EmptyReader());
        composite.VersionRead += (s, e) => Console.WriteLine(
            $"J6 bank versions: {string.Join(", ", composite.ReadResults.Select(r => $"{r.Item1}={r.Item2.LastLocation}/{r.Item2.ContentVersion}"))}");
        composite.Start(node, device, token);
    }
}
