/*
 * Tests for capability and feature discovery: the loader that reads banks and builds features, the
 * entry factories and catalogs, the bank index, the code mapper, the feature builder and the
 * ActiLume mode reader. Cap builds a VersionedSubCapability whose numbers all pass through
 * ResourceAccess.GetInt, so its arguments are arguments to GetInt rather than the stored values.
 * FeatureIds turns a set of such capabilities into the feature ids BuildFeatures produces. Load
 * builds a CapabilitiesLoader on a TestDevice with the shared version table, counts FeaturesLoaded
 * and calls BeginLoad; the tests then check the recorded reads and the loader's lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CapabilitiesModule;
using NetworkLayout;
using Utility;
using Xunit;

public class CapabilitiesTests
{
    /// <summary>
    /// Shares TestDevice's bank address, so bytes seeded here land in the first container the
    /// loader reads.
    /// </summary>
    private static readonly int Bank = TestDevice.Bank;

    private static VersionedSubCapability Cap(int subCapability, int lastLocation, int version, int mb, int subMb)
    {
        return new VersionedSubCapability
        {
            SubCapability = (SubCapability)ResourceAccess.GetInt(subCapability),
            MemoryBankId = MessageAddresses.ToAddress(ResourceAccess.GetInt(mb), ResourceAccess.GetInt(subMb)),
            Version = new MemoryBankVersion(ResourceAccess.GetInt(lastLocation), ResourceAccess.GetInt(version))
        };
    }

    private static List<string> FeatureIds(params VersionedSubCapability[] caps)
    {
        // Feature ids are listed in the order BuildFeatures returns them.
        return FeatureResultBuilder.BuildFeatures(caps.ToList()).Select(f => f.FeatureSettings.FeatureId).ToList();
    }

    private static (int loaded, CapabilitiesLoader loader) Load(TestDevice device)
    {
        var loader = new CapabilitiesLoader(TestDevice.Node(), device, TestDevice.Versions(), device.Token);
        int loaded = 0;
        loader.FeaturesLoaded += (s, e) => loaded++;
        loader.BeginLoad();
        return (loaded, loader);
    }

    [Fact]
    public void LoaderReadsTheBanksAndReportsFeatures()
    {
        var device = new TestDevice();
        // Seeds the first bank and bank E, and the test then shows the loader reads exactly those
        // two, in that order.
        device.Container(Bank)[ResourceAccess.GetInt(10)] = 0xFF;
        device.Container(BankKeys.BankE.Address)[0] = 1;

        var (loaded, loader) = Load(device);

        // Each read's Result is compared with GetInt(5) (CapabilitiesReader.cs:145, :248), so no
        // answer counts as a capability here and the chain ends with empty lists.
        Assert.Equal(1, loaded);
        Assert.Equal(new[] { (ushort)Bank, BankKeys.BankE.Address }, device.Reads);
        Assert.Empty(loader.SubCapabilities);
        Assert.Empty(loader.FeatureResults);
    }

    [Fact]
    public void FactoriesAnswerTheirContainersThroughTheCatalogs()
    {
        var bank = new MemoryBankId((ushort)Bank);
        var unknown = new MemoryBankId((ushort)ResourceAccess.GetInt(1));
        // Describes each entry as its address plus its joined capabilities, so catalogs are
        // compared by content rather than by entry equality.
        Func<List<CapabilityEntry>, IEnumerable<string>> describe = l => l.Select(e => e.Address + ":" + string.Join(",", e.Capabilities));

        // An id absent from the catalogs gives null from both factories, not an empty list.
        Assert.Null(VersionedEntryFactory.CreateCapabilityEntries(unknown, ResourceAccess.GetInt(5)));
        Assert.Null(VersionedEntryFactory.CreatePropertyEntries(unknown, ResourceAccess.GetInt(5)));
        // Version GetInt(5) selects the default catalog, one above it the revised catalog, and two
        // above it the legacy catalog.
        Assert.Equal(describe(new DefaultCapabilityCatalog().GetItems()), describe(VersionedEntryFactory.CreateCapabilityEntries(bank, ResourceAccess.GetInt(5))));
        Assert.Equal(describe(new RevisedCapabilityCatalog().GetItems()), describe(VersionedEntryFactory.CreateCapabilityEntries(bank, ResourceAccess.GetInt(5) + 1)));
        Assert.Equal(describe(new LegacyCapabilityCatalog().GetItems()), describe(VersionedEntryFactory.CreateCapabilityEntries(bank, ResourceAccess.GetInt(5) + 2)));
        // Property entries are compared by address only.
        Assert.Equal(new DefaultCapabilityCatalog().GetEntries().Select(e => e.Address),
                     VersionedEntryFactory.CreatePropertyEntries(bank, ResourceAccess.GetInt(5)).Select(e => e.Address));
    }

    [Fact]
    public void CancellationAtEachStageStillRaisesFeaturesLoaded()
    {
        var before = new TestDevice();
        before.Token.IsCancellationRequested = true;
        // Cancelled before the start, FeaturesLoaded still fires once, nothing is read, and
        // FeatureResults stays null, unlike the empty list a completed run leaves.
        var (loaded, loader) = Load(before);
        Assert.Equal(1, loaded);
        Assert.Empty(before.Reads);
        Assert.Null(loader.FeatureResults);

        var during = new TestDevice();
        // Cancelled after the first read, that read is recorded and the load ends with
        // FeatureResults still null.
        during.CancelAfterReads = 1;
        (loaded, loader) = Load(during);
        Assert.Equal(1, loaded);
        Assert.Single(during.Reads);
        Assert.Null(loader.FeatureResults);

        var versionStage = new TestDevice();
        versionStage.Token.IsCancellationRequested = true;
        // The version stage runs on its own with a pre-cancelled token: VersionsRead still fires
        // and no versioned sub-capability is stored.
        var versionReader = new VersionedSubCapabilityReader(TestDevice.Node(), versionStage, versionStage.Token);
        int versionsRead = 0;
        versionReader.VersionsRead += (s, e) => versionsRead++;
        versionReader.Initialize(new List<SubCapability> { (SubCapability)ResourceAccess.GetInt(44) });
        Assert.Equal(1, versionsRead);
        Assert.Empty(versionStage.Reads);
        Assert.Empty(versionReader.VersionedSubCapabilities);
    }

    [Fact]
    public void BankIndexKeepsMatchingBanksAndFiltersCapabilities()
    {
        var index = new MemoryBankCapabilityIndex(TestDevice.Versions());
        var requested = (FeatureCode)ResourceAccess.GetInt(15);

        // Three lookups: all capabilities, capabilities filtered to one requested code, and a node
        // whose type yields no groups.
        CapabilityIndex all = index.GetBanksForNode(TestDevice.Node());
        CapabilityIndex filtered = index.GetBanksForNode(TestDevice.Node(), new List<FeatureCode> { requested });
        CapabilityIndex noTypes = index.GetBanksForNode(new DeviceNode { Type = (ProtocolType)ResourceAccess.GetInt(5) });

        Assert.Single(all.SubCapabilityGroups);
        Assert.Equal((FeatureCode)ResourceAccess.GetInt(40), all.CapabilityByKey.Single().Value);
        List<CapabilityEntry> entries = filtered.SubCapabilityGroups.Single().Value;
        // Every entry the filter keeps contains the requested code. The entry at address
        // GetInt(29) keeps eight slots, with the requested code at index 1 and every other slot
        // GetInt(2).
        Assert.All(entries, e => Assert.Contains(requested, e.Capabilities));
        CapabilityEntry entry = entries.Single(e => e.Address == ResourceAccess.GetInt(29));
        Assert.Equal(8, entry.Capabilities.Count);
        Assert.Equal(requested, entry.Capabilities[1]);
        Assert.All(entry.Capabilities.Where((c, i) => i != 1), c => Assert.Equal((FeatureCode)ResourceAccess.GetInt(2), c));
        // With a filter, CapabilityByKey is empty, whereas the unfiltered lookup holds one value.
        Assert.Empty(filtered.CapabilityByKey);
        Assert.Empty(noTypes.SubCapabilityGroups);
    }

    [Fact]
    public void MapperPairsCodesAndRemovesWhatItMapped()
    {
        var codes = new List<FeatureCode>
        {
            (FeatureCode)ResourceAccess.GetInt(16), (FeatureCode)ResourceAccess.GetInt(14),
            (FeatureCode)ResourceAccess.GetInt(17), (FeatureCode)ResourceAccess.GetInt(24), (FeatureCode)ResourceAccess.GetInt(25)
        };

        // ResolveSubCapabilities works on the caller's list and removes the codes it maps, so a
        // caller that still needs the codes must pass a copy.
        List<SubCapability> resolved = CapabilityMapper.ResolveSubCapabilities(codes);

        // Five codes resolve to three sub-capabilities, and all five codes are removed from the
        // input.
        Assert.Equal(new List<SubCapability>
        {
            (SubCapability)ResourceAccess.GetInt(23), (SubCapability)ResourceAccess.GetInt(20), (SubCapability)ResourceAccess.GetInt(26)
        }, resolved);
        Assert.Empty(codes);
        // The code that sat fourth in the list above, passed alone, resolves to a single
        // sub-capability of its own.
        Assert.Equal(new List<SubCapability> { (SubCapability)ResourceAccess.GetInt(68) },
                     CapabilityMapper.ResolveSubCapabilities(new List<FeatureCode> { (FeatureCode)ResourceAccess.GetInt(24) }));
        Assert.Throws<ArgumentNullException>(() => CapabilityMapper.ResolveSubCapabilities(null));
    }

    [Fact]
    public void BuildFeaturesMatchesMainRowsAndActiLumeGroups()
    {
        // A single capability yields one main-row feature, ActiLumeGeneral, with version GetInt(5)
        // and its script taken from StringLookup.
        var mainRow = FeatureResultBuilder.BuildFeatures(new List<VersionedSubCapability> { Cap(36, 15, 57, 19, 15) }).Single();
        Assert.Equal(FeatureSet.ActiLumeGeneral.FeatureId, mainRow.FeatureSettings.FeatureId);
        Assert.Equal(ResourceAccess.GetInt(5), mainRow.FeatureSettings.FeatureVersion);
        Assert.Equal(StringLookup.qa(22895), mainRow.FeatureScript);

        var mode = new[] { Cap(37, 6, 57, 19, 11), Cap(34, 7, 57, 19, 12), Cap(32, 4, 57, 19, 47), Cap(39, 10, 57, 19, 44) };
        // The mode feature needs all four capabilities; leaving out the last one drops it.
        Assert.Contains(FeatureSet.ActiLumeMode.FeatureId, FeatureIds(mode));
        Assert.DoesNotContain(FeatureSet.ActiLumeMode.FeatureId, FeatureIds(mode.Take(3).ToArray()));

        var general = new[] { Cap(41, 37, 5, 19, 64), Cap(42, 48, 5, 19, 21), Cap(16, 29, 5, 19, 24) };
        // The alternative set changes only the first capability's version argument, and both sets
        // must give the same wired features.
        var generalAlternative = new[] { Cap(41, 37, 45, 19, 64), general[1], general[2] };
        // Mode ids carry FEATURE_ID_POSTFIX, while general ids do not.
        var wired = new[] { FeatureSet.ActiLumeWiredGeneral.FeatureId, FeatureSet.ActiLumeWiredMode.FeatureId + StringTokens.FEATURE_ID_POSTFIX };
        Assert.Equal(wired, FeatureIds(general).Intersect(wired));
        Assert.Equal(wired, FeatureIds(generalAlternative).Intersect(wired));
        // Adding one more capability switches the group from wired to wireless, so the wired
        // general id no longer appears.
        var wireless = general.Append(Cap(72, 2, 2, 2, 2)).ToArray();
        Assert.Equal(new[] { FeatureSet.ActiLumeWirelessGeneral.FeatureId, FeatureSet.ActiLumeWirelessMode.FeatureId + StringTokens.FEATURE_ID_POSTFIX },
                     FeatureIds(wireless).Intersect(new[] { FeatureSet.ActiLumeWirelessGeneral.FeatureId, FeatureSet.ActiLumeWirelessMode.FeatureId + StringTokens.FEATURE_ID_POSTFIX }));
        Assert.DoesNotContain(FeatureSet.ActiLumeWiredGeneral.FeatureId, FeatureIds(wireless));

        // One capability on its own is enough for the wired scene feature.
        Assert.Contains(FeatureSet.ActiLumeWiredScene.FeatureId + StringTokens.FEATURE_ID_POSTFIX, FeatureIds(Cap(17, 10, 5, 19, 76)));
        Assert.Throws<ArgumentNullException>(() => FeatureResultBuilder.BuildFeatures(null));
    }

    [Fact]
    public void CapabilityListFlattensEveryLayoutInOrder()
    {
        // The checks pin the first entry, the last entry, and the starts of the two general-group
        // variants seven and four from the end. The second members of those two groups are the
        // same capability, matching generalAlternative reusing general[1].
        List<VersionedSubCapability> list = FeatureResultBuilder.ToCapabilityList();

        Assert.True(list[list.Count - 1].Equals(Cap(17, 10, 5, 19, 76)));
        Assert.True(list[list.Count - 4].Equals(Cap(41, 37, 45, 19, 64)));
        Assert.True(list[list.Count - 7].Equals(Cap(41, 37, 5, 19, 64)));
        Assert.True(list[list.Count - 3].Equals(list[list.Count - 6]));
        Assert.True(list[0].Equals(Cap(36, 15, 57, 19, 15)));
    }

    [Fact]
    public void ModeReaderReportsNoModesUnderTheKeyStandIn()
    {
        var device = new TestDevice();
        // Unlike the other readers here, the mode reader is built without a cancellation token.
        var reader = new ActiLumeModeReader(TestDevice.Node(), device);
        int read = 0;
        reader.ModesRead += (s, e) => read++;

        reader.BeginModeRead();

        // The key pass needs more than GetInt(2) queued addresses (ActiLumeModeReader.cs:69), and
        // the range GetInt(15)..GetInt(16) gives fewer.
        Assert.Equal(1, read);
        Assert.Empty(device.Reads);
        Assert.Empty(reader.ActiveModes);
    }
}
