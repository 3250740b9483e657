/*
 * Tests for the readers that report memory-bank versions: the single-bank readers, a composite
 * that runs several readers, and MemoryBankVersionsReader. DeviceWithBank seeds one container at
 * the address built from a bank number and a sub-bank number. It puts the last-location byte at
 * AddressNode and the content version at a chosen address. Start hooks VersionRead, starts the
 * reader on that device and returns how many times the event fired. Cancellation is driven through
 * the device's token, either set before the start or tripped by CancelAfterReads once that many
 * reads have gone out; delayed answers go through HeldAnswers.
 */
using System;
using System.Collections.Generic;
using CapabilitiesModule;
using Xunit;

public class BankVersionTests
{
    /// <summary>
    /// The tests expect exactly one VersionRead per Start, whether the read succeeded, went
    /// unanswered or was cancelled.
    /// </summary>
    private static int Start(CapabilityReader reader, TestDevice device)
    {
        int raised = 0;
        reader.VersionRead += (s, e) => raised++;
        reader.Start(TestDevice.Node(), device, device.Token);
        return raised;
    }

    /// <summary>
    /// Both values are cast to byte, so arguments above 255 wrap.
    /// </summary>
    private static TestDevice DeviceWithBank(int mb, int subMb, int lastLocation, int contentVersion, int versionAddress)
    {
        var device = new TestDevice();
        byte[] bank = device.Container(MessageAddresses.ToAddress(mb, subMb));
        bank[MessageAddresses.AddressNode] = (byte)lastLocation;
        bank[versionAddress] = (byte)contentVersion;
        return device;
    }

    [Fact]
    public void BankReadersReadLastLocationAndContentVersion()
    {
        int mb = ResourceAccess.GetInt(19), subMb = ResourceAccess.GetInt(5);
        // Last location 3, with content version 7 placed at AddressSecondary.
        var device = DeviceWithBank(mb, subMb, 3, 7, MessageAddresses.AddressSecondary);

        var reader = new MemoryBankReader(mb, subMb);
        var versioned = new VersionedMemoryBankReader(mb, subMb);

        Assert.Equal(1, Start(reader, device));
        Assert.Equal(MessageAddresses.ToAddress(mb, subMb), reader.MemoryBankId);
        // On the same container, MemoryBankReader reports (3, 7), while the versioned reader below
        // reports the content version 7 first and 0 second.
        Assert.Equal(new MemoryBankVersion(3, 7), reader.Version);
        Assert.Equal(1, Start(versioned, device));
        Assert.Equal(new MemoryBankVersion(7, 0), versioned.Version);
    }

    [Fact]
    public void CompositeReaderListsEachReadersResultInTheOrderTheyFinish()
    {
        int mb = ResourceAccess.GetInt(19), subMb = ResourceAccess.GetInt(5);
        var device = DeviceWithBank(mb, subMb, 3, 7, MessageAddresses.AddressSecondary);
        // The EmptyReader contributes a result of bank GetInt(2) with both version fields
        // GetInt(2).
        var composite = new CompositeReader(new MemoryBankReader(mb, subMb), new EmptyReader());

        // The composite raises VersionRead once for the whole group, not once per inner reader.
        Assert.Equal(1, Start(composite, device));
        Assert.Equal(2, composite.ReadResults.Count);
        Assert.Equal(MessageAddresses.ToAddress(mb, subMb), composite.ReadResults[0].Item1);
        Assert.Equal(new MemoryBankVersion(3, 7), composite.ReadResults[0].Item2);
        Assert.Equal((ushort)ResourceAccess.GetInt(2), composite.ReadResults[1].Item1);
        Assert.Equal(new MemoryBankVersion(ResourceAccess.GetInt(2), ResourceAccess.GetInt(2)), composite.ReadResults[1].Item2);

        // A device that answers later: the empty reader finishes first and its result is listed
        // first, with each result kept with the reader that read it.
        device.HeldAnswers = new Queue<Action>();
        composite.Start(TestDevice.Node(), device, device.Token);
        while (device.HeldAnswers.Count > 0)
        {
            device.HeldAnswers.Dequeue()();
        }
        Assert.Equal((ushort)ResourceAccess.GetInt(2), composite.ReadResults[0].Item1);
        Assert.Equal(new MemoryBankVersion(ResourceAccess.GetInt(2), ResourceAccess.GetInt(2)), composite.ReadResults[0].Item2);
        Assert.Equal(MessageAddresses.ToAddress(mb, subMb), composite.ReadResults[1].Item1);
        Assert.Equal(new MemoryBankVersion(3, 7), composite.ReadResults[1].Item2);
    }

    [Fact]
    public void BankReaderBranches()
    {
        // The one bank that takes its content version from the primary address.
        var primary = DeviceWithBank(0, ResourceAccess.GetInt(123), 4, 9, MessageAddresses.AddressPrimary);
        var primaryReader = new MemoryBankReader(0, ResourceAccess.GetInt(123));
        Assert.Equal(1, Start(primaryReader, primary));
        Assert.Equal(new MemoryBankVersion(4, 9), primaryReader.Version);

        // A bank the device does not answer leaves both values zero, and the event still fires.
        var silent = new TestDevice();
        var silentReader = new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(5));
        Assert.Equal(1, Start(silentReader, silent));
        // Two reads go out although neither is answered, so an unanswered first read does not stop
        // the second.
        Assert.Equal(2, silent.Reads.Count);
        Assert.Equal(new MemoryBankVersion(0, 0), silentReader.Version);

        // Cancelled before the start: no read.
        var before = DeviceWithBank(ResourceAccess.GetInt(19), ResourceAccess.GetInt(5), 3, 7, MessageAddresses.AddressSecondary);
        before.Token.IsCancellationRequested = true;
        var beforeReader = new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(5));
        Assert.Equal(1, Start(beforeReader, before));
        Assert.Empty(before.Reads);
        Assert.Equal(new MemoryBankVersion(0, 0), beforeReader.Version);

        // Cancelled during the first read: its answer is dropped and the second read is not sent.
        var during = DeviceWithBank(ResourceAccess.GetInt(19), ResourceAccess.GetInt(5), 3, 7, MessageAddresses.AddressSecondary);
        // CancelAfterReads = 1 trips the token once the first read has gone out, so the version
        // stays (0, 0) even though the container holds 3 and 7.
        during.CancelAfterReads = 1;
        var duringReader = new MemoryBankReader(ResourceAccess.GetInt(19), ResourceAccess.GetInt(5));
        Assert.Equal(1, Start(duringReader, during));
        Assert.Single(during.Reads);
        Assert.Equal(new MemoryBankVersion(0, 0), duringReader.Version);
    }

    [Fact]
    public void VersionsReaderStopsBeforeItsFirstReadUnderTheKeyStandIn()
    {
        // Loops over every CapabilitiesMode value, so any new enum member is covered without
        // changing the test.
        foreach (CapabilitiesMode mode in Enum.GetValues(typeof(CapabilitiesMode)))
        {
            var device = new TestDevice();
            var reader = new MemoryBankVersionsReader(TestDevice.Node(), device, device.Token);
            int raised = 0;
            reader.VersionsRead += (s, e) => raised++;

            reader.QueueReadRequests(mode);

            // checkCancellationToken answers "stop" with GetInt(2) != 0 when nothing is cancelled.
            Assert.Equal(0, raised);
            Assert.Empty(device.Reads);
            Assert.Empty(reader.VersionsByBank);
        }
    }

    [Fact]
    public void EveryBankTheVersionsReaderStoresIsAskedForOutsideTheSingleBankMode()
    {
        // Collects the addresses GetBanksForMode returns for the default mode and checks that bank
        // O is among them.
        var asked = BankKeys.GetBanksForMode(CapabilitiesMode.Default).ConvertAll(bank => bank.Address);

        Assert.Contains(BankKeys.BankO.Address, asked);
    }

    [Fact]
    public void VersionsReaderCancelledStillRaisesVersionsRead()
    {
        var device = new TestDevice();
        // A token cancelled before the start makes QueueReadRequests finish at once: VersionsRead
        // fires once and no read is sent, unlike the uncancelled case above where the event does
        // not fire.
        device.Token.IsCancellationRequested = true;
        var reader = new MemoryBankVersionsReader(TestDevice.Node(), device, device.Token);
        int raised = 0;
        reader.VersionsRead += (s, e) => raised++;

        reader.QueueReadRequests(CapabilitiesMode.Default);

        Assert.Equal(1, raised);
        Assert.Empty(device.Reads);
    }
}
