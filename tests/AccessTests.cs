/*
 * Tests that run the access-mechanism and access-level readers against a TestDevice whose memory
 * containers are filled in by hand. Each test writes bytes into a container and runs a reader with
 * its completion event hooked. It then checks that the event fired, which bank addresses the
 * device recorded as read, and what ended up on the reader or on a DeviceProperties. The
 * access-level cases share a helper that also counts the default keys added during the run, taken
 * as a before/after difference of a static counter rather than an absolute value.
 */
using System.Linq;
using CapabilitiesModule;
using DeviceLayerInterface;
using NetworkLayout;
using Xunit;

public class AccessTests
{
    /// <summary>
    /// Each row writes one byte into container 0xC801 at offset GetInt(2) and gives the mechanism
    /// expected back: 0 and 1 both give SimplePassword, while 2 gives None.
    /// </summary>
    [Theory]
    [InlineData(0, AccessMechanism.SimplePassword)]
    [InlineData(1, AccessMechanism.SimplePassword)]
    [InlineData(2, AccessMechanism.None)]
    public void AccessMechanismIsTakenFromTheMaskedByte(byte value, AccessMechanism expected)
    {
        var device = new TestDevice();
        device.Container(0xC801)[ResourceAccess.GetInt(2)] = value;
        var reader = new AccessMechanismReader(device);
        bool returned = false;
        reader.AccessMechanismReturned += (s, e) => returned = true;

        reader.ReadAccessMechanism(TestDevice.Node());

        // The assertions right after the call show the event has already fired by the time
        // ReadAccessMechanism returns.
        Assert.True(returned);
        Assert.Equal(expected, reader.DeviceAccessMechanism);
    }

    /// <summary>
    /// Runs a DeviceAccessLevelReader over a fresh DeviceProperties and returns three things:
    /// whether AccessLevelWasDetermined fired, the properties as the reader left them, and the
    /// change in AccessControl.DefaultKeysAdded across ApplyDeviceProperties.
    /// </summary>
    private static (bool raised, DeviceProperties props, int keysAdded) DetermineAccessLevel(TestDevice device, NetworkNode node)
    {
        var props = new DeviceProperties();
        var reader = new DeviceAccessLevelReader(node, device, device.Token);
        bool raised = false;
        reader.AccessLevelWasDetermined += (s, e) => raised = true;
        int before = AccessControl.DefaultKeysAdded;
        reader.ApplyDeviceProperties(props);
        return (raised, props, AccessControl.DefaultKeysAdded - before);
    }

    [Fact]
    public void AccessLevelIsReadFromTheBankAndAddsTheDefaultKeys()
    {
        var device = new TestDevice();
        ushort bank = BankKeys.BankF.Address;
        // Writes 0xFF at offset GetInt(4) of bank F, and the test then expects exactly one read,
        // of that bank.
        device.Container(bank)[ResourceAccess.GetInt(4)] = 0xFF;

        var (raised, props, keysAdded) = DetermineAccessLevel(device, TestDevice.Node());

        Assert.True(raised);
        Assert.Equal(new[] { bank }, device.Reads);
        // The expected flag is the expression 0 != GetInt(2) rather than a literal, and the key
        // count follows it: one key when access is required, none otherwise.
        Assert.Equal(0 != ResourceAccess.GetInt(2), props.AccessLevelRequired);
        Assert.Equal(props.AccessLevelRequired ? 1 : 0, keysAdded);
    }

    [Fact]
    public void AccessLevelBranches()
    {
        // A protocol the bank does not support: no read, the default, and no keys.
        var unsupported = new TestDevice();
        var node = TestDevice.Node();
        // Shifting the protocol type past GetInt(5) gives a type the bank reader does not handle,
        // so no read is sent and no key is added.
        node.Type = (ProtocolType)(ResourceAccess.GetInt(5) + 3);
        var (raised, props, keysAdded) = DetermineAccessLevel(unsupported, node);
        Assert.True(raised);
        Assert.Empty(unsupported.Reads);
        Assert.Equal(0 != ResourceAccess.GetInt(2), props.AccessLevelRequired);
        Assert.Equal(0, keysAdded);

        // A failed read keeps the default.
        var silent = new TestDevice();
        (raised, props, keysAdded) = DetermineAccessLevel(silent, TestDevice.Node());
        Assert.True(raised);
        // An unanswered container still costs one recorded read, and the flag falls back to the
        // same value as in the unsupported case.
        Assert.Single(silent.Reads);
        Assert.Equal(0 != ResourceAccess.GetInt(2), props.AccessLevelRequired);

        // Cancelled before the start: the event still fires and the properties stay as passed.
        var cancelled = new TestDevice();
        cancelled.Token.IsCancellationRequested = true;
        (raised, props, keysAdded) = DetermineAccessLevel(cancelled, TestDevice.Node());
        Assert.True(raised);
        Assert.Empty(cancelled.Reads);
        // Here the flag stays as a new DeviceProperties has it, instead of taking the fallback
        // expression used in the other branches.
        Assert.False(props.AccessLevelRequired);
        Assert.Equal(0, keysAdded);
    }
}
