/*
 * Tests for reading device properties. PropertiesLoader reads property bits from a bank on a
 * TestDevice and fills a DeviceProperties, and PropertyDecoder turns byte lists per configuration
 * item into typed values. SetBit sets one bit in the bank container, given a start offset and a
 * bit index. Load builds a loader with a mode and an optional item filter, counts ReadCompleted
 * and applies the loader to fresh properties. DeviceWithProperties seeds four bits at three start
 * offsets, and an unfiltered load reads them with three reads.
 */
using System;
using System.Collections.Generic;
using CapabilitiesModule;
using DeviceLayerInterface;
using Utility;
using Xunit;

public class PropertiesTests
{
    private static readonly int Bank = TestDevice.Bank;

    private static void SetBit(TestDevice device, int address, int index)
    {
        // Bit index i lands in byte address + i / 8 at bit i % 8; for example, index 10 sets bit 2
        // of byte address + 1.
        device.Container(Bank)[address + index / 8] |= (byte)(1 << (index % 8));
    }

    private static (int completed, DeviceProperties props) Load(TestDevice device, CapabilitiesMode mode = CapabilitiesMode.Default, List<ConfigurationItem> filter = null)
    {
        var loader = new PropertiesLoader(TestDevice.Node(), device, TestDevice.Versions(), device.Token, mode, filter);
        var props = new DeviceProperties();
        int completed = 0;
        loader.ReadCompleted += (s, e) => completed++;
        loader.SetDeviceProperties(props);
        return (completed, props);
    }

    private static TestDevice DeviceWithProperties()
    {
        var device = new TestDevice();
        SetBit(device, ResourceAccess.GetInt(10), ResourceAccess.GetInt(14));
        SetBit(device, ResourceAccess.GetInt(29), ResourceAccess.GetInt(2));
        // Two of the bits share the start offset GetInt(29), so the four bits need only three
        // reads.
        SetBit(device, ResourceAccess.GetInt(29), ResourceAccess.GetInt(29));
        SetBit(device, ResourceAccess.GetInt(85), ResourceAccess.GetInt(14));
        return device;
    }

    [Fact]
    public void PropertiesAreReadBitByBitAndDecoded()
    {
        var device = DeviceWithProperties();

        var (completed, props) = Load(device);

        Assert.Equal(1, completed);
        Assert.Equal(3, device.Reads.Count);
        Assert.Equal(1, props.BiMinDimLevel);
        Assert.False(props.MinDimLvl1To9VLinearSelectable);
        Assert.Equal(new List<string> { Strings.DeviceCapability_AnalogInput, FeatureSet.MinDimLevelOneToTenVolt.FeatureId, FeatureSet.CodedMains.FeatureId },
                     props.AvailableInterfaces);
        // A member for which no bit was seeded stays null.
        Assert.Null(props.MinLumen);
    }

    [Fact]
    public void FilterKeepsOnlyRequestedItemsAndAnEmptyFilterReadsNothing()
    {
        var filtered = DeviceWithProperties();
        var (completed, props) = Load(filtered, filter: new List<ConfigurationItem> { (ConfigurationItem)ResourceAccess.GetInt(14) });
        Assert.Equal(1, completed);
        // A one-item filter costs a single read and leaves AvailableInterfaces empty rather than
        // null.
        Assert.Single(filtered.Reads);
        Assert.Equal(1, props.BiMinDimLevel);
        Assert.Empty(props.AvailableInterfaces);

        var empty = DeviceWithProperties();
        (completed, props) = Load(empty, filter: new List<ConfigurationItem>());
        Assert.Equal(1, completed);
        Assert.Empty(empty.Reads);
        Assert.Null(props.BiMinDimLevel);
    }

    [Fact]
    public void FailedBankCancellationAndOwpOnly()
    {
        // The device does not hold the bank: after the first failed read the rest of it is skipped.
        var silent = new TestDevice();
        var (completed, props) = Load(silent);
        Assert.Equal(1, completed);
        // The first failed read ends the bank, so only that read is recorded.
        Assert.Single(silent.Reads);
        Assert.Empty(props.AvailableInterfaces);

        // Cancelled during the first read: completion is still reported once, with nothing stored.
        var during = DeviceWithProperties();
        during.CancelAfterReads = 1;
        (completed, props) = Load(during);
        Assert.Equal(1, completed);
        Assert.Single(during.Reads);
        Assert.Null(props.BiMinDimLevel);

        // OwpOnly decodes the write-protection flag alone and leaves every other member as it was.
        var owp = DeviceWithProperties();
        (completed, props) = Load(owp, CapabilitiesMode.OwpOnly);
        Assert.Equal(1, completed);
        // OwpOnly still makes all three reads but leaves AvailableInterfaces null, not empty.
        Assert.Equal(3, owp.Reads.Count);
        Assert.Null(props.BiMinDimLevel);
        Assert.Null(props.AvailableInterfaces);
    }

    [Fact]
    public void DecoderReadsEachValueWidth()
    {
        // Each entry pairs an item with its raw bytes, and the expected length depends on the
        // item's value type.
        var bytes = new Dictionary<ConfigurationItem, List<byte>>
        {
            { ConfigurationItem.MinLumen, new List<byte> { 0x01, 0x2C } },
            { ConfigurationItem.MaxLumen, new List<byte> { 0xFF, 0xFF, 0xFF, 0xFF } },
            { ConfigurationItem.CctMinimumAoc, new List<byte> { 0x01, 0x2C } },
            { ConfigurationItem.NrOfDmxPersonalities, new List<byte> { 7, 9 } },
            { ConfigurationItem.ZentevikTraceability, new List<byte> { 2 } },
            { ConfigurationItem.FeatureSelling, new List<byte> { 1 } },
            { ConfigurationItem.CctMode, new List<byte> { 2 } },
            { ConfigurationItem.AocEnablingMode, new List<byte> { 3 } },
            { ConfigurationItem.DynadimTimeBasedBit1, new List<byte> { 0 } },
            { ConfigurationItem.DynadimTimeBasedBit2, new List<byte> { 1 } },
            { ConfigurationItem.StoreSubmbToNvramViaSpecificCommandMemorybank, new List<byte> { 1 } },
            { ConfigurationItem.LptTestIdMask, new List<byte> { 1, 2 } },
        };
        var props = new DeviceProperties();

        PropertyDecoder.ApplyProperties(bytes, props);

        // Multi-byte values are big-endian: 0x01, 0x2C gives 300.
        Assert.Equal(300, props.MinLumen);
        // Four 0xFF bytes read as a signed int give -1.
        Assert.Equal(-1, props.MaxLumen);
        Assert.Equal((ushort)300, props.CctMinimumAoc);
        // Of the two personality bytes, only the first, 7, becomes the count.
        Assert.Equal((byte)7, props.NrOfDmxPersonalities);
        Assert.False(props.SupportsZentevikTraceability);
        Assert.True(props.FeatureSelling);
        Assert.Equal(CctMode.Range, props.CctMode);
        // CctMode 2 maps to Range, while an AocEnablingMode byte of 3 gives null.
        Assert.Null(props.AocEnablingMode);
        // The two time-based bits, 0 then 1, combine into Absolute, so each bit needs its pair.
        Assert.Equal(DynadimTimeBased.Absolute, props.ShowTimeBased);
        Assert.Equal(StoreSubmbToNvram.ViaSpecificCommand, props.StoreSubmbToNvram);
        // The mask bytes come back reversed: 1, 2 gives 2, 1.
        Assert.Equal(new List<byte> { 2, 1 }, props.LptTestIdMask);
    }

    [Fact]
    public void DecoderRejectsWrongLengths()
    {
        var tooLong = new Dictionary<ConfigurationItem, List<byte>> { { ConfigurationItem.MinLumen, new List<byte> { 1, 2, 3, 4, 5 } } };
        var boolOfTwo = new Dictionary<ConfigurationItem, List<byte>> { { ConfigurationItem.FeatureSelling, new List<byte> { 1, 1 } } };
        var oneTimeBit = new Dictionary<ConfigurationItem, List<byte>> { { ConfigurationItem.DynadimTimeBasedBit1, new List<byte> { 1 } } };

        // Each length error is an ArgumentException whose message is a resource string. The three
        // cases are five bytes for a lumen value, two bytes for a flag, and the first time-based
        // bit without the second.
        Assert.Equal(Strings.DeviceCapability_DigitalOutput, Assert.Throws<ArgumentException>(() => PropertyDecoder.ApplyProperties(tooLong, new DeviceProperties())).Message);
        Assert.Equal(Strings.DeviceCapability_FirmwareVersion, Assert.Throws<ArgumentException>(() => PropertyDecoder.ApplyProperties(boolOfTwo, new DeviceProperties())).Message);
        Assert.Equal(Strings.LocalizedString9, Assert.Throws<ArgumentException>(() => PropertyDecoder.ApplyProperties(oneTimeBit, new DeviceProperties())).Message);
    }
}
