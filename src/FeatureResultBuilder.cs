/*
 * Maps the sub-capabilities a device reports, each tagged with a memory bank id and a version, to
 * a list of FeatureResult objects. BuildFeatures runs three passes in a fixed order. First it
 * looks up each reported item in the main table, and each matched row contributes its own feature.
 * Then come the occupancy-daylight and ActiLume groups, where a feature is added only when every
 * row of a small presence table is found among the reported items. All tables are lists of
 * LayoutEntry rows keyed by sub-capability, MemoryBankVersion and the 16-bit MemoryBankId value,
 * and rows outside the main table carry no feature. ToCapabilityList goes the other way and turns
 * every table row into a VersionedSubCapability.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CapabilitiesModule;
using CommLayerInterface;
using Utility;

/// <summary>
/// Resolves features from reported capabilities by using the fixed tables below. The class keeps no
/// state, and every call rebuilds the tables it uses.
/// </summary>
internal static class FeatureResultBuilder
{
    /// <summary>
    /// Returns a new list on every call. An empty input gives an empty list: the main pass matches
    /// nothing, and every group table has at least one row, so each ContainsAllEntries check
    /// compares zero found rows with a non-zero count and returns false.
    /// </summary>
    internal static List<FeatureResult> BuildFeatures(List<VersionedSubCapability> versionedSubCapabilities)
    {
        // Only the list reference is checked here; its items are used as they come by the lookups
        // in the three passes.
        if (versionedSubCapabilities == null)
        {
            throw new ArgumentNullException(StringLookup.qa(24047));
        }

        // One accumulator is shared by all three passes, and each pass only appends, so nothing
        // added by an earlier pass is removed or replaced by a later one.
        List<FeatureResult> features = new List<FeatureResult>();

        // The call order fixes the output order: all main-table features come first, in the order
        // of the reported list, then at most one occupancy-daylight feature, then the ActiLume
        // mode, general and scene features.
        AddMainFeaturesOfDevice(versionedSubCapabilities, features);
        // Runs whether or not the main pass matched anything; the group checks look at the whole
        // reported list, including items the main table already turned into features.
        AddOccupancyDaylightFeatures(versionedSubCapabilities, features);
        // The ActiLume checks are independent of the main table, so a device can get
        // FeatureSet.ActiLumeGeneral or ActiLumeScene from the main table and the wired or
        // wireless ActiLume features from this pass at the same time.
        AddActiLumeFeatures(versionedSubCapabilities, features);

        return features;
    }

    /// <summary>
    /// Builds one VersionedSubCapability per row of every table, in the order GetCapDefinitions
    /// concatenates them. Rows that appear in more than one table, such as the first
    /// occupancy-daylight row and two of the ActiLume general rows, therefore appear more than once
    /// in the result. The output has the same shape BuildFeatures expects as input.
    /// </summary>
    internal static List<VersionedSubCapability> ToCapabilityList()
    {
        List<VersionedSubCapability> versionedCaps = new List<VersionedSubCapability>();
       // GetCapDefinitions rebuilds all seven tables on this call, so the rows read here are new
       // LayoutEntry objects.
       foreach (LayoutEntry scCapDefinition in GetCapDefinitions())
       {
          // MemoryBankId receives the computed ushort from BankId.Value, the same number the
          // lookups compare against, and Version receives the row's MemoryBankVersion object
          // itself, so a capability built here matches the row it came from on all three key
          // parts.
          versionedCaps.Add(new VersionedSubCapability
                                {
                                   SubCapability = scCapDefinition.SubCapability,
                                   MemoryBankId = scCapDefinition.MemoryBank.BankId.Value,
                                   Version = scCapDefinition.MemoryBank.Version
                                });
       }
       return versionedCaps;
    }

    /// <summary>
    /// Takes each reported item and searches the main table for the one row whose sub-capability,
    /// MemoryBankVersion and bank id value all match. Each hit appends that row's feature, so the
    /// output follows the order of the reported list, not the order of the table. A capability
    /// reported twice yields two entries, and items with no row are skipped without error.
    /// </summary>
    private static void AddMainFeaturesOfDevice(List<VersionedSubCapability> versionedSubCapabilities, List<FeatureResult> features)
    {
        LayoutEntry scCapDefinition;
        FeatureResult featureResult;
        // The table is built once per call and reused for every reported item, instead of being
        // rebuilt inside the loop.
        List<LayoutEntry> layout = GetMainFeaturesLayout();

        // ToList iterates over a snapshot, so the caller's list is read but never enumerated
        // directly while features are being added.
        foreach (var cap in versionedSubCapabilities.ToList())
        {
            // SingleOrDefault throws InvalidOperationException when more than one row matches, so
            // no two rows in the main table may share all three key parts. Rows may share a
            // sub-capability or a memory bank, as many do, as long as at least one part differs.
            scCapDefinition =
                layout.SingleOrDefault(
                    x => x.SubCapability == cap.SubCapability && x.MemoryBank.Version.Equals(cap.Version) && x.MemoryBank.BankId.Value == cap.MemoryBankId);
            // A reported item that matches no row is ignored here; it may still count toward a
            // group check in the later passes.
            if (scCapDefinition != null)
            {
                featureResult = scCapDefinition.Feature;
                // A new FeatureResult is built from the row's FeatureSettings and FeatureScript
                // rather than adding the row object itself to the output.
                features.Add(new FeatureResult(featureResult.FeatureSettings, featureResult.FeatureScript));
            }
        }
    }

    /// <summary>
    /// Concatenates the main table, both occupancy-daylight tables and the four ActiLume tables in
    /// that order. It is private, and within this class only ToCapabilityList calls it, so this
    /// order is the order of ToCapabilityList's output.
    /// </summary>
    private static List<LayoutEntry> GetCapDefinitions()
    {
        List<LayoutEntry> scCapDefinitions = new List<LayoutEntry>();

        scCapDefinitions.AddRange(GetMainFeaturesLayout());
        scCapDefinitions.AddRange(GetOccupancyDaylightLayout());
        scCapDefinitions.AddRange(GetOccupancyDaylightAlternativeLayout());
        scCapDefinitions.AddRange(GetActiLumeModeLayout());
        scCapDefinitions.AddRange(GetActiLumeGeneralLayout());
        scCapDefinitions.AddRange(GetActiLumeGeneralAlternativeLayout());
        scCapDefinitions.AddRange(GetActiLumeSceneLayout());

        return scCapDefinitions;
    }

    /// <summary>
    /// Each row pairs a lookup key with the FeatureResult that AddMainFeaturesOfDevice emits when a
    /// reported item matches that key. Several rows can point to the same FeatureSet feature id
    /// with different keys, and the reported location, version and bank then choose which
    /// FeatureSettings second argument and script key the device gets. Because lookups use
    /// SingleOrDefault, the keys of all rows here must be pairwise distinct.
    /// </summary>
    private static List<LayoutEntry> GetMainFeaturesLayout()
    {
        List<LayoutEntry> scCapDefinitions = new List<LayoutEntry>();

        // This main-table row emits FeatureSet.ActiLumeGeneral whenever its key is reported,
        // independently of AddActiLumeGeneralFeatures, which adds the separate wired or wireless
        // general features from its own presence tables.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(36), new MemoryBankWithVersion(ResourceAccess.GetInt(15), ResourceAccess.GetInt(57), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(15))),
            new FeatureResult(new FeatureSettings(FeatureSet.ActiLumeGeneral.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22895))));

        // Uses the same version call, GetInt(57), as the ActiLume mode presence rows, and emits
        // ActiLumeScene on its own key, apart from the ActiLumeWiredScene feature that
        // AddActiLumeSceneFeature adds.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(38), new MemoryBankWithVersion(ResourceAccess.GetInt(7), ResourceAccess.GetInt(57), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(50))),
            new FeatureResult(new FeatureSettings(FeatureSet.ActiLumeScene.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23175))));

        // The two StartUpFadeTime rows share sub-capability, location and bank and differ only in
        // the version call, GetInt(5) versus GetInt(0). The reported version therefore decides
        // which settings argument and script key the device receives.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(55), new MemoryBankWithVersion(ResourceAccess.GetInt(7), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(33))),
            new FeatureResult(new FeatureSettings(FeatureSet.StartUpFadeTime.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23193))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(55), new MemoryBankWithVersion(ResourceAccess.GetInt(7), ResourceAccess.GetInt(0), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(33))),
            new FeatureResult(new FeatureSettings(FeatureSet.StartUpFadeTime.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(23205))));

        // ActiveCooling has a single row, so a device that reports this sub-capability with any
        // other location, version or bank id gets no ActiveCooling feature from this table.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(22), new MemoryBankWithVersion(ResourceAccess.GetInt(85), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(126), ResourceAccess.GetInt(11))),
            new FeatureResult(new FeatureSettings(FeatureSet.ActiveCooling.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23217))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(59), new MemoryBankWithVersion(ResourceAccess.GetInt(7), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(124), ResourceAccess.GetInt(6))),
            new FeatureResult(new FeatureSettings(FeatureSet.Alo.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23243))));

        // Second Alo row: same sub-capability, location and bank as the row above, and only the
        // version call changes. The emitted FeatureSettings then uses GetInt(0), with a script key
        // of its own.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(59), new MemoryBankWithVersion(ResourceAccess.GetInt(7), ResourceAccess.GetInt(0), new MemoryBankId(ResourceAccess.GetInt(124), ResourceAccess.GetInt(6))),
            new FeatureResult(new FeatureSettings(FeatureSet.Alo.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(22205))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(5), new MemoryBankWithVersion(ResourceAccess.GetInt(10), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(55), ResourceAccess.GetInt(2))),
            new FeatureResult(new FeatureSettings(FeatureSet.AloMin.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22217))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(62), new MemoryBankWithVersion(ResourceAccess.GetInt(4), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(126), ResourceAccess.GetInt(4))),
            new FeatureResult(new FeatureSettings(FeatureSet.Aoc.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22234))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(25), new MemoryBankWithVersion(ResourceAccess.GetInt(52), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(132), ResourceAccess.GetInt(14))),
            new FeatureResult(new FeatureSettings(FeatureSet.AocMultiChannel.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22246))));

        // A second route to FeatureSet.Aoc: a different sub-capability and bank than the Aoc row
        // above, emitting the same feature id with GetInt(0) as the settings argument, so either
        // key yields an Aoc feature.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(101), new MemoryBankWithVersion(ResourceAccess.GetInt(4), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(178), ResourceAccess.GetInt(2))),
            new FeatureResult(new FeatureSettings(FeatureSet.Aoc.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(22270))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(53), new MemoryBankWithVersion(ResourceAccess.GetInt(15), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(6))),
            new FeatureResult(new FeatureSettings(FeatureSet.AmpDim.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22031))));

        // The two AmpDim rows differ only in the lastLocation argument of MemoryBankWithVersion,
        // so that part of the MemoryBankVersion is the only thing that separates them.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(53), new MemoryBankWithVersion(ResourceAccess.GetInt(11), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(6))),
            new FeatureResult(new FeatureSettings(FeatureSet.AmpDim.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(24330))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(9), new MemoryBankWithVersion(ResourceAccess.GetInt(10), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(135), ResourceAccess.GetInt(29))),
            new FeatureResult(new FeatureSettings(FeatureSet.AuxPowerSupply.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(24347))));

        // First row using the one-byte MemoryBankId form. The explicit int-to-byte cast, unchecked
        // by default, keeps only the low 8 bits of the GetInt result before the constructor shifts
        // it.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(46), new MemoryBankWithVersion(ResourceAccess.GetInt(43), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(170))),
            new FeatureResult(new FeatureSettings(FeatureSet.Cct.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(24364))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(99), new MemoryBankWithVersion(ResourceAccess.GetInt(58), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(132), ResourceAccess.GetInt(7))),
            new FeatureResult(new FeatureSettings(FeatureSet.CctMultiChannel.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(24376))));

        // Shares sub-capability, version call and bank with the CctMultiChannel row above; only
        // the lastLocation call differs, and it selects GetInt(0) as the settings argument and a
        // different script key.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(99), new MemoryBankWithVersion(ResourceAccess.GetInt(179), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(132), ResourceAccess.GetInt(7))),
            new FeatureResult(new FeatureSettings(FeatureSet.CctMultiChannel.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(24400))));

        // Four Clo rows follow. The first three share the GetInt(54) location and the script key,
        // and differ only in the version call. The first and third emit identical results, so
        // either of those versions gives the same feature, while the second uses GetInt(0).
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(26), new MemoryBankWithVersion(ResourceAccess.GetInt(54), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(10))),
            new FeatureResult(new FeatureSettings(FeatureSet.Clo.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(24424))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(26), new MemoryBankWithVersion(ResourceAccess.GetInt(54), ResourceAccess.GetInt(0), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(10))),
            new FeatureResult(new FeatureSettings(FeatureSet.Clo.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(24424))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(26), new MemoryBankWithVersion(ResourceAccess.GetInt(54), ResourceAccess.GetInt(180), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(10))),
            new FeatureResult(new FeatureSettings(FeatureSet.Clo.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(24424))));

        // The last Clo row changes both the location and the version call, to GetInt(2) each, and
        // has its own script key, so it matches a memory bank layout unlike the three rows before
        // it.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(26), new MemoryBankWithVersion(ResourceAccess.GetInt(2), ResourceAccess.GetInt(2), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(10))),
            new FeatureResult(new FeatureSettings(FeatureSet.Clo.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22668))));

        // The CloLite rows repeat the key and script of the first two Clo rows except for the
        // sub-capability. In the lookup, the sub-capability alone tells CloLite from Clo.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(27), new MemoryBankWithVersion(ResourceAccess.GetInt(54), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(10))),
            new FeatureResult(new FeatureSettings(FeatureSet.CloLite.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(24424))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(27), new MemoryBankWithVersion(ResourceAccess.GetInt(54), ResourceAccess.GetInt(0), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(10))),
            new FeatureResult(new FeatureSettings(FeatureSet.CloLite.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(24424))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(40), new MemoryBankWithVersion(ResourceAccess.GetInt(181), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(132), ResourceAccess.GetInt(10))),
            new FeatureResult(new FeatureSettings(FeatureSet.CloMultiChannel.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(24436))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(33), new MemoryBankWithVersion(ResourceAccess.GetInt(35), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(171))),
            new FeatureResult(new FeatureSettings(FeatureSet.CodedLightInjector.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(21997))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(35), new MemoryBankWithVersion(ResourceAccess.GetInt(48), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(172))),
            new FeatureResult(new FeatureSettings(FeatureSet.CodedLightPwm.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21770))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(31), new MemoryBankWithVersion(ResourceAccess.GetInt(4), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(26))),
            new FeatureResult(new FeatureSettings(FeatureSet.CodedLight.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21788))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(31), new MemoryBankWithVersion(ResourceAccess.GetInt(6), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(26))),
            new FeatureResult(new FeatureSettings(FeatureSet.CodedLight.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(21788))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(31), new MemoryBankWithVersion(ResourceAccess.GetInt(43), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(26))),
            new FeatureResult(new FeatureSettings(FeatureSet.CodedLight.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(21809))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(69), new MemoryBankWithVersion(ResourceAccess.GetInt(71), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(54))),
            new FeatureResult(new FeatureSettings(FeatureSet.CodedMains.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21830))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(18), new MemoryBankWithVersion(ResourceAccess.GetInt(10), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(176))),
            new FeatureResult(new FeatureSettings(FeatureSet.CodedMainsReceiver.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23101))));

        // ComBox and ComBoxReadOnly share location, version and a byte-form bank id, so the
        // reported sub-capability alone decides between them. A device reporting both
        // sub-capabilities gets both features.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(11), new MemoryBankWithVersion(ResourceAccess.GetInt(182), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(1))),
            new FeatureResult(new FeatureSettings(FeatureSet.ComBox.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23130))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(12), new MemoryBankWithVersion(ResourceAccess.GetInt(182), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(1))),
            new FeatureResult(new FeatureSettings(FeatureSet.ComBoxReadOnly.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23147))));

        // The first four CorridorMode rows give the same result, GetInt(14) and the same script
        // key, for four version calls under the GetInt(43) location. The fifth row changes the
        // location and emits GetInt(10) with its own script.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(30), new MemoryBankWithVersion(ResourceAccess.GetInt(43), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(29))),
            new FeatureResult(new FeatureSettings(FeatureSet.CorridorMode.FeatureId, ResourceAccess.GetInt(14), null), StringLookup.qa(23164))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(30), new MemoryBankWithVersion(ResourceAccess.GetInt(43), ResourceAccess.GetInt(2), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(29))),
            new FeatureResult(new FeatureSettings(FeatureSet.CorridorMode.FeatureId, ResourceAccess.GetInt(14), null), StringLookup.qa(23164))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(30), new MemoryBankWithVersion(ResourceAccess.GetInt(43), ResourceAccess.GetInt(0), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(29))),
            new FeatureResult(new FeatureSettings(FeatureSet.CorridorMode.FeatureId, ResourceAccess.GetInt(14), null), StringLookup.qa(23164))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(30), new MemoryBankWithVersion(ResourceAccess.GetInt(43), ResourceAccess.GetInt(10), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(29))),
            new FeatureResult(new FeatureSettings(FeatureSet.CorridorMode.FeatureId, ResourceAccess.GetInt(14), null), StringLookup.qa(23164))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(30), new MemoryBankWithVersion(ResourceAccess.GetInt(85), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(29))),
            new FeatureResult(new FeatureSettings(FeatureSet.CorridorMode.FeatureId, ResourceAccess.GetInt(10), null), StringLookup.qa(21851))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(63), new MemoryBankWithVersion(ResourceAccess.GetInt(34), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(91))),
            new FeatureResult(new FeatureSettings(FeatureSet.Dali102.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21866))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(1), new MemoryBankWithVersion(ResourceAccess.GetInt(47), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(135), ResourceAccess.GetInt(7))),
            new FeatureResult(new FeatureSettings(FeatureSet.Dali202.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21882))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(66), new MemoryBankWithVersion(ResourceAccess.GetInt(10), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(133), ResourceAccess.GetInt(14))),
            new FeatureResult(new FeatureSettings(FeatureSet.DaliPowerSupply.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22154))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(107), new MemoryBankWithVersion(ResourceAccess.GetInt(28), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(135), ResourceAccess.GetInt(10))),
            new FeatureResult(new FeatureSettings(FeatureSet.DiagnosticsEmergency.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22178))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(75), new MemoryBankWithVersion(ResourceAccess.GetInt(173), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(126), ResourceAccess.GetInt(12))),
            new FeatureResult(new FeatureSettings(FeatureSet.DiagnosticsLed.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22685))));

        // Three DiagnosticsLedSubset1 rows share a byte-form bank. The third moves to a different
        // location and uses GetInt(14) both as its version call and as its settings argument.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(0), new MemoryBankWithVersion(ResourceAccess.GetInt(26), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(70))),
            new FeatureResult(new FeatureSettings(FeatureSet.DiagnosticsLedSubset1.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22710))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(0), new MemoryBankWithVersion(ResourceAccess.GetInt(26), ResourceAccess.GetInt(0), new MemoryBankId((byte)ResourceAccess.GetInt(70))),
            new FeatureResult(new FeatureSettings(FeatureSet.DiagnosticsLedSubset1.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(22736))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(0), new MemoryBankWithVersion(ResourceAccess.GetInt(51), ResourceAccess.GetInt(14), new MemoryBankId((byte)ResourceAccess.GetInt(70))),
            new FeatureResult(new FeatureSettings(FeatureSet.DiagnosticsLedSubset1.FeatureId, ResourceAccess.GetInt(14), null), StringLookup.qa(22770))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(14), new MemoryBankWithVersion(ResourceAccess.GetInt(47), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(31))),
            new FeatureResult(new FeatureSettings(FeatureSet.DiagnosticsLedSubset2.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22540))));

        // Unlike the paired rows elsewhere, the two DiagnosticsLedSubset2 rows differ in both the
        // location and the version call.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(14), new MemoryBankWithVersion(ResourceAccess.GetInt(12), ResourceAccess.GetInt(0), new MemoryBankId((byte)ResourceAccess.GetInt(31))),
            new FeatureResult(new FeatureSettings(FeatureSet.DiagnosticsLedSubset2.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(22574))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(10), new MemoryBankWithVersion(ResourceAccess.GetInt(156), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(41))),
            new FeatureResult(new FeatureSettings(FeatureSet.DiagnosticsLedSubset3.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23397))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(7), new MemoryBankWithVersion(ResourceAccess.GetInt(12), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(42))),
            new FeatureResult(new FeatureSettings(FeatureSet.DiagnosticsLedSubset4.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21639))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(83), new MemoryBankWithVersion(ResourceAccess.GetInt(34), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(134), ResourceAccess.GetInt(7))),
            new FeatureResult(new FeatureSettings(FeatureSet.DiagnosticsMotorController.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21665))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(76), new MemoryBankWithVersion(ResourceAccess.GetInt(7), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(96))),
            new FeatureResult(new FeatureSettings(FeatureSet.DloDls.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21702))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(52), new MemoryBankWithVersion(ResourceAccess.GetInt(47), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(16))),
            new FeatureResult(new FeatureSettings(FeatureSet.DriverAddressing.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(21719))));

        // The two DriverTemperatureProtection rows use different MemoryBankId forms: two-argument
        // for this row and one-byte for the next. Both reduce to a single ushort Value that is
        // compared with the reported MemoryBankId.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(74), new MemoryBankWithVersion(ResourceAccess.GetInt(86), ResourceAccess.GetInt(0), new MemoryBankId(ResourceAccess.GetInt(126), ResourceAccess.GetInt(29))),
            new FeatureResult(new FeatureSettings(FeatureSet.DriverTemperatureProtection.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21742))));

        // Byte-form bank with the GetInt(6) location; this version of the feature is emitted with
        // GetInt(0) as its settings argument.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(74), new MemoryBankWithVersion(ResourceAccess.GetInt(6), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(18))),
            new FeatureResult(new FeatureSettings(FeatureSet.DriverTemperatureProtection.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(23443))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(15), new MemoryBankWithVersion(ResourceAccess.GetInt(7), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(177))),
            new FeatureResult(new FeatureSettings(FeatureSet.DwellTime.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23479))));

        // The first two Dynadim rows emit identical results and differ only in the location call.
        // The third row changes location again and uses GetInt(0), and the fourth pairs a version
        // of GetInt(0) with a settings argument of GetInt(10).
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(28), new MemoryBankWithVersion(ResourceAccess.GetInt(50), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(14))),
            new FeatureResult(new FeatureSettings(FeatureSet.Dynadim.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23493))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(28), new MemoryBankWithVersion(ResourceAccess.GetInt(86), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(14))),
            new FeatureResult(new FeatureSettings(FeatureSet.Dynadim.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23493))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(28), new MemoryBankWithVersion(ResourceAccess.GetInt(33), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(14))),
            new FeatureResult(new FeatureSettings(FeatureSet.Dynadim.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(23509))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(28), new MemoryBankWithVersion(ResourceAccess.GetInt(39), ResourceAccess.GetInt(0), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(14))),
            new FeatureResult(new FeatureSettings(FeatureSet.Dynadim.FeatureId, ResourceAccess.GetInt(10), null), StringLookup.qa(23525))));

        // This LumiStep row has exactly the same memory bank key, location, version and bank, as
        // the third Dynadim row above. Only the sub-capability keeps the two keys distinct, which
        // SingleOrDefault requires.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(71), new MemoryBankWithVersion(ResourceAccess.GetInt(33), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(14))),
            new FeatureResult(new FeatureSettings(FeatureSet.LumiStep.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22806))));

        // Same location and version calls as the row above but with a byte-form bank id, so which
        // MemoryBankId form the device reports as a value decides between GetInt(5) and GetInt(0).
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(71), new MemoryBankWithVersion(ResourceAccess.GetInt(33), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(38))),
            new FeatureResult(new FeatureSettings(FeatureSet.LumiStep.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(22821))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(71), new MemoryBankWithVersion(ResourceAccess.GetInt(86), ResourceAccess.GetInt(0), new MemoryBankId((byte)ResourceAccess.GetInt(38))),
            new FeatureResult(new FeatureSettings(FeatureSet.LumiStep.FeatureId, ResourceAccess.GetInt(14), null), StringLookup.qa(22836))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(85), new MemoryBankWithVersion(ResourceAccess.GetInt(43), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(168))),
            new FeatureResult(new FeatureSettings(FeatureSet.Fcc.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22859))));

        // Both FieldTaskTuning rows emit the same settings argument and script key, so a device
        // needs to report only one of the two version calls to receive the feature.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(43), new MemoryBankWithVersion(ResourceAccess.GetInt(10), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(9))),
            new FeatureResult(new FeatureSettings(FeatureSet.FieldTaskTuning.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22871))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(43), new MemoryBankWithVersion(ResourceAccess.GetInt(10), ResourceAccess.GetInt(0), new MemoryBankId((byte)ResourceAccess.GetInt(9))),
            new FeatureResult(new FeatureSettings(FeatureSet.FieldTaskTuning.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22871))));

        // The Emergency rows differ only in the version call, which chooses between the GetInt(5)
        // and GetInt(0) settings arguments and their script keys.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(58), new MemoryBankWithVersion(ResourceAccess.GetInt(29), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(124), ResourceAccess.GetInt(85))),
            new FeatureResult(new FeatureSettings(FeatureSet.Emergency.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21920))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(58), new MemoryBankWithVersion(ResourceAccess.GetInt(29), ResourceAccess.GetInt(0), new MemoryBankId(ResourceAccess.GetInt(124), ResourceAccess.GetInt(85))),
            new FeatureResult(new FeatureSettings(FeatureSet.Emergency.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(21942))));

        // The Eol rows keep sub-capability, version and bank, and are told apart by the
        // lastLocation call alone.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(54), new MemoryBankWithVersion(ResourceAccess.GetInt(10), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(86))),
            new FeatureResult(new FeatureSettings(FeatureSet.Eol.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21956))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(54), new MemoryBankWithVersion(ResourceAccess.GetInt(7), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(86))),
            new FeatureResult(new FeatureSettings(FeatureSet.Eol.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(21968))));

        // Six EnergyMeter rows share one sub-capability and bank. The first two emit identical
        // results, and the rest combine other location and version calls with the GetInt(0),
        // GetInt(14), GetInt(10) and GetInt(7) settings arguments.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(23), new MemoryBankWithVersion(ResourceAccess.GetInt(44), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(124), ResourceAccess.GetInt(14))),
            new FeatureResult(new FeatureSettings(FeatureSet.EnergyMeter.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21980))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(23), new MemoryBankWithVersion(ResourceAccess.GetInt(86), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(124), ResourceAccess.GetInt(14))),
            new FeatureResult(new FeatureSettings(FeatureSet.EnergyMeter.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21980))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(23), new MemoryBankWithVersion(ResourceAccess.GetInt(35), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(124), ResourceAccess.GetInt(14))),
            new FeatureResult(new FeatureSettings(FeatureSet.EnergyMeter.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(22928))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(23), new MemoryBankWithVersion(ResourceAccess.GetInt(35), ResourceAccess.GetInt(0), new MemoryBankId(ResourceAccess.GetInt(124), ResourceAccess.GetInt(14))),
            new FeatureResult(new FeatureSettings(FeatureSet.EnergyMeter.FeatureId, ResourceAccess.GetInt(14), null), StringLookup.qa(22982))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(23), new MemoryBankWithVersion(ResourceAccess.GetInt(71), ResourceAccess.GetInt(10), new MemoryBankId(ResourceAccess.GetInt(124), ResourceAccess.GetInt(14))),
            new FeatureResult(new FeatureSettings(FeatureSet.EnergyMeter.FeatureId, ResourceAccess.GetInt(10), null), StringLookup.qa(23028))));

        // Shares the GetInt(10) version call with the previous row; the location call, GetInt(61)
        // versus GetInt(71), separates the two and their settings arguments.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(23), new MemoryBankWithVersion(ResourceAccess.GetInt(61), ResourceAccess.GetInt(10), new MemoryBankId(ResourceAccess.GetInt(124), ResourceAccess.GetInt(14))),
            new FeatureResult(new FeatureSettings(FeatureSet.EnergyMeter.FeatureId, ResourceAccess.GetInt(7), null), StringLookup.qa(22789))));

        // Six ControlsInterfaceSelection rows. This first one has its own script key, the next
        // three share another script key, and the last two share a third key together with the
        // GetInt(0) settings argument.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(44), new MemoryBankWithVersion(ResourceAccess.GetInt(4), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(5))),
            new FeatureResult(new FeatureSettings(FeatureSet.ControlsInterfaceSelection.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22999))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(44), new MemoryBankWithVersion(ResourceAccess.GetInt(43), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(5))),
            new FeatureResult(new FeatureSettings(FeatureSet.ControlsInterfaceSelection.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22945))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(44), new MemoryBankWithVersion(ResourceAccess.GetInt(15), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(5))),
            new FeatureResult(new FeatureSettings(FeatureSet.ControlsInterfaceSelection.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22945))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(44), new MemoryBankWithVersion(ResourceAccess.GetInt(12), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(5))),
            new FeatureResult(new FeatureSettings(FeatureSet.ControlsInterfaceSelection.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22945))));

        // The last two ControlsInterfaceSelection rows have the same location as the first one and
        // differ from it and from each other only in the version call.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(44), new MemoryBankWithVersion(ResourceAccess.GetInt(4), ResourceAccess.GetInt(0), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(5))),
            new FeatureResult(new FeatureSettings(FeatureSet.ControlsInterfaceSelection.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(23325))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(44), new MemoryBankWithVersion(ResourceAccess.GetInt(4), ResourceAccess.GetInt(4), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(5))),
            new FeatureResult(new FeatureSettings(FeatureSet.ControlsInterfaceSelection.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(23325))));

        // BurnIn shares its full memory bank key with the QuickLampStart row further down, so the
        // two are distinct only through their sub-capabilities.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(61), new MemoryBankWithVersion(ResourceAccess.GetInt(85), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(125), ResourceAccess.GetInt(14))),
            new FeatureResult(new FeatureSettings(FeatureSet.BurnIn.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23362))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(60), new MemoryBankWithVersion(ResourceAccess.GetInt(85), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(124), ResourceAccess.GetInt(12))),
            new FeatureResult(new FeatureSettings(FeatureSet.GenericLampSelection.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23379))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(56), new MemoryBankWithVersion(ResourceAccess.GetInt(47), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(124), ResourceAccess.GetInt(10))),
            new FeatureResult(new FeatureSettings(FeatureSet.WorkingHours.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(24295))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(56), new MemoryBankWithVersion(ResourceAccess.GetInt(47), ResourceAccess.GetInt(0), new MemoryBankId(ResourceAccess.GetInt(124), ResourceAccess.GetInt(10))),
            new FeatureResult(new FeatureSettings(FeatureSet.WorkingHours.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(24162))));

        // Uses the same two-argument bank as the WorkingHours rows above, but with a different
        // sub-capability, location and version.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(57), new MemoryBankWithVersion(ResourceAccess.GetInt(43), ResourceAccess.GetInt(10), new MemoryBankId(ResourceAccess.GetInt(124), ResourceAccess.GetInt(10))),
            new FeatureResult(new FeatureSettings(FeatureSet.ResetModulesValuesCommand.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(24069))));

        // Four LineSwitch rows under one sub-capability and bank. Each location call maps to a
        // different settings argument and script key: GetInt(5), GetInt(0), GetInt(14) and
        // GetInt(10).
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(51), new MemoryBankWithVersion(ResourceAccess.GetInt(6), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(7))),
            new FeatureResult(new FeatureSettings(FeatureSet.LineSwitch.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(24120))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(51), new MemoryBankWithVersion(ResourceAccess.GetInt(11), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(7))),
            new FeatureResult(new FeatureSettings(FeatureSet.LineSwitch.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(24107))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(51), new MemoryBankWithVersion(ResourceAccess.GetInt(12), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(7))),
            new FeatureResult(new FeatureSettings(FeatureSet.LineSwitch.FeatureId, ResourceAccess.GetInt(14), null), StringLookup.qa(24141))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(51), new MemoryBankWithVersion(ResourceAccess.GetInt(86), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(7))),
            new FeatureResult(new FeatureSettings(FeatureSet.LineSwitch.FeatureId, ResourceAccess.GetInt(10), null), StringLookup.qa(23255))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(86), new MemoryBankWithVersion(ResourceAccess.GetInt(52), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(101))),
            new FeatureResult(new FeatureSettings(FeatureSet.Lsi.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(23268))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(67), new MemoryBankWithVersion(ResourceAccess.GetInt(4), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(169))),
            new FeatureResult(new FeatureSettings(FeatureSet.LumenSelection.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23280))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(105), new MemoryBankWithVersion(ResourceAccess.GetInt(29), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(136), ResourceAccess.GetInt(47))),
            new FeatureResult(new FeatureSettings(FeatureSet.Lpt.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23049))));

        // The MinDimLevel rows differ only in the lastLocation call, which selects GetInt(5) or
        // GetInt(0) as the settings argument.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(70), new MemoryBankWithVersion(ResourceAccess.GetInt(10), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(35))),
            new FeatureResult(new FeatureSettings(FeatureSet.MinDimLevel.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23061))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(70), new MemoryBankWithVersion(ResourceAccess.GetInt(7), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(35))),
            new FeatureResult(new FeatureSettings(FeatureSet.MinDimLevel.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(23081))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(82), new MemoryBankWithVersion(ResourceAccess.GetInt(39), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(134), ResourceAccess.GetInt(14))),
            new FeatureResult(new FeatureSettings(FeatureSet.MotorControl.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23814))));

        // Four MtpIndoor rows, one per location call, each emitting a different settings argument:
        // GetInt(5), GetInt(0), GetInt(14) and GetInt(10).
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(68), new MemoryBankWithVersion(ResourceAccess.GetInt(15), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(126), ResourceAccess.GetInt(29))),
            new FeatureResult(new FeatureSettings(FeatureSet.MtpIndoor.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23869))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(68), new MemoryBankWithVersion(ResourceAccess.GetInt(50), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(126), ResourceAccess.GetInt(29))),
            new FeatureResult(new FeatureSettings(FeatureSet.MtpIndoor.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(23857))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(68), new MemoryBankWithVersion(ResourceAccess.GetInt(52), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(126), ResourceAccess.GetInt(29))),
            new FeatureResult(new FeatureSettings(FeatureSet.MtpIndoor.FeatureId, ResourceAccess.GetInt(14), null), StringLookup.qa(23833))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(68), new MemoryBankWithVersion(ResourceAccess.GetInt(86), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(126), ResourceAccess.GetInt(29))),
            new FeatureResult(new FeatureSettings(FeatureSet.MtpIndoor.FeatureId, ResourceAccess.GetInt(10), null), StringLookup.qa(23845))));

        // MtpLite, the NtcOnLedSet row below and the last MtpIndoor row all share location,
        // version and bank; only the sub-capability separates the three keys.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(20), new MemoryBankWithVersion(ResourceAccess.GetInt(86), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(126), ResourceAccess.GetInt(29))),
            new FeatureResult(new FeatureSettings(FeatureSet.MtpLite.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23881))));

        // NtcOnLedSet reuses the script key of the last MtpIndoor row, so both features carry the
        // same FeatureScript value while their feature ids differ.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(64), new MemoryBankWithVersion(ResourceAccess.GetInt(86), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(126), ResourceAccess.GetInt(29))),
            new FeatureResult(new FeatureSettings(FeatureSet.NtcOnLedSet.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23845))));

        // Seven OemTraceability rows share a byte-form bank. The first two give identical results,
        // and the GetInt(160) and GetInt(183) locations each appear twice, split by the version
        // call into different settings arguments that keep one script key per location.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(87), new MemoryBankWithVersion(ResourceAccess.GetInt(75), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(5))),
            new FeatureResult(new FeatureSettings(FeatureSet.OemTraceability.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(24538))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(87), new MemoryBankWithVersion(ResourceAccess.GetInt(20), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(5))),
            new FeatureResult(new FeatureSettings(FeatureSet.OemTraceability.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(24538))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(87), new MemoryBankWithVersion(ResourceAccess.GetInt(96), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(5))),
            new FeatureResult(new FeatureSettings(FeatureSet.OemTraceability.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(24562))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(87), new MemoryBankWithVersion(ResourceAccess.GetInt(160), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(5))),
            new FeatureResult(new FeatureSettings(FeatureSet.OemTraceability.FeatureId, ResourceAccess.GetInt(14), null), StringLookup.qa(24448))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(87), new MemoryBankWithVersion(ResourceAccess.GetInt(183), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(5))),
            new FeatureResult(new FeatureSettings(FeatureSet.OemTraceability.FeatureId, ResourceAccess.GetInt(10), null), StringLookup.qa(24472))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(87), new MemoryBankWithVersion(ResourceAccess.GetInt(160), ResourceAccess.GetInt(0), new MemoryBankId((byte)ResourceAccess.GetInt(5))),
            new FeatureResult(new FeatureSettings(FeatureSet.OemTraceability.FeatureId, ResourceAccess.GetInt(7), null), StringLookup.qa(24448))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(87), new MemoryBankWithVersion(ResourceAccess.GetInt(183), ResourceAccess.GetInt(0), new MemoryBankId((byte)ResourceAccess.GetInt(5))),
            new FeatureResult(new FeatureSettings(FeatureSet.OemTraceability.FeatureId, ResourceAccess.GetInt(29), null), StringLookup.qa(24472))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(77), new MemoryBankWithVersion(ResourceAccess.GetInt(7), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(93))),
            new FeatureResult(new FeatureSettings(FeatureSet.OsGlb.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(24496))));

        // Eight Owp rows under one byte-form bank. The first pair differs only in the version call
        // and shares a script key. The later rows under the GetInt(15) location map version calls
        // GetInt(14), GetInt(10), GetInt(7) and GetInt(29) to separate settings arguments and
        // scripts.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(29), new MemoryBankWithVersion(ResourceAccess.GetInt(10), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(17))),
            new FeatureResult(new FeatureSettings(FeatureSet.Owp.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(24514))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(29), new MemoryBankWithVersion(ResourceAccess.GetInt(10), ResourceAccess.GetInt(0), new MemoryBankId((byte)ResourceAccess.GetInt(17))),
            new FeatureResult(new FeatureSettings(FeatureSet.Owp.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(24514))));

        // Pairs version call GetInt(14) with location GetInt(85); the next row uses the same
        // version call with location GetInt(15) and emits GetInt(10) instead, so the location
        // decides here.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(29), new MemoryBankWithVersion(ResourceAccess.GetInt(85), ResourceAccess.GetInt(14), new MemoryBankId((byte)ResourceAccess.GetInt(17))),
            new FeatureResult(new FeatureSettings(FeatureSet.Owp.FeatureId, ResourceAccess.GetInt(14), null), StringLookup.qa(24526))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(29), new MemoryBankWithVersion(ResourceAccess.GetInt(15), ResourceAccess.GetInt(14), new MemoryBankId((byte)ResourceAccess.GetInt(17))),
            new FeatureResult(new FeatureSettings(FeatureSet.Owp.FeatureId, ResourceAccess.GetInt(10), null), StringLookup.qa(22600))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(29), new MemoryBankWithVersion(ResourceAccess.GetInt(15), ResourceAccess.GetInt(10), new MemoryBankId((byte)ResourceAccess.GetInt(17))),
            new FeatureResult(new FeatureSettings(FeatureSet.Owp.FeatureId, ResourceAccess.GetInt(7), null), StringLookup.qa(22612))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(29), new MemoryBankWithVersion(ResourceAccess.GetInt(15), ResourceAccess.GetInt(7), new MemoryBankId((byte)ResourceAccess.GetInt(17))),
            new FeatureResult(new FeatureSettings(FeatureSet.Owp.FeatureId, ResourceAccess.GetInt(29), null), StringLookup.qa(22624))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(29), new MemoryBankWithVersion(ResourceAccess.GetInt(15), ResourceAccess.GetInt(29), new MemoryBankId((byte)ResourceAccess.GetInt(17))),
            new FeatureResult(new FeatureSettings(FeatureSet.Owp.FeatureId, ResourceAccess.GetInt(4), null), StringLookup.qa(22636))));

        // The last Owp row keeps the GetInt(29) version call of the row above but uses location
        // GetInt(11), which changes the settings argument to GetInt(6).
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(29), new MemoryBankWithVersion(ResourceAccess.GetInt(11), ResourceAccess.GetInt(29), new MemoryBankId((byte)ResourceAccess.GetInt(17))),
            new FeatureResult(new FeatureSettings(FeatureSet.Owp.FeatureId, ResourceAccess.GetInt(6), null), StringLookup.qa(22648))));

        // Six MinDimLevelOneToTenVolt rows on one bank. The three GetInt(29)-location rows all
        // emit GetInt(14) with the same script key for three version calls, and the two
        // GetInt(43)-location rows share a script key but not a settings argument.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(48), new MemoryBankWithVersion(ResourceAccess.GetInt(7), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(43))),
            new FeatureResult(new FeatureSettings(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(22916))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(48), new MemoryBankWithVersion(ResourceAccess.GetInt(29), ResourceAccess.GetInt(0), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(43))),
            new FeatureResult(new FeatureSettings(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, ResourceAccess.GetInt(14), null), StringLookup.qa(23541))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(48), new MemoryBankWithVersion(ResourceAccess.GetInt(29), ResourceAccess.GetInt(14), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(43))),
            new FeatureResult(new FeatureSettings(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, ResourceAccess.GetInt(14), null), StringLookup.qa(23541))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(48), new MemoryBankWithVersion(ResourceAccess.GetInt(29), ResourceAccess.GetInt(10), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(43))),
            new FeatureResult(new FeatureSettings(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, ResourceAccess.GetInt(14), null), StringLookup.qa(23541))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(48), new MemoryBankWithVersion(ResourceAccess.GetInt(43), ResourceAccess.GetInt(10), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(43))),
            new FeatureResult(new FeatureSettings(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, ResourceAccess.GetInt(10), null), StringLookup.qa(23297))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(48), new MemoryBankWithVersion(ResourceAccess.GetInt(43), ResourceAccess.GetInt(7), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(43))),
            new FeatureResult(new FeatureSettings(FeatureSet.MinDimLevelOneToTenVolt.FeatureId, ResourceAccess.GetInt(7), null), StringLookup.qa(23297))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(21), new MemoryBankWithVersion(ResourceAccess.GetInt(4), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(77))),
            new FeatureResult(new FeatureSettings(FeatureSet.Lcu2070.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23309))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(24), new MemoryBankWithVersion(ResourceAccess.GetInt(7), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(78))),
            new FeatureResult(new FeatureSettings(FeatureSet.Lcu2071.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23897))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(47), new MemoryBankWithVersion(ResourceAccess.GetInt(76), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(105))),
            new FeatureResult(new FeatureSettings(FeatureSet.PowerBox.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23913))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(65), new MemoryBankWithVersion(ResourceAccess.GetInt(85), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(125), ResourceAccess.GetInt(14))),
            new FeatureResult(new FeatureSettings(FeatureSet.QuickLampStart.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(23928))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(84), new MemoryBankWithVersion(ResourceAccess.GetInt(15), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(135), ResourceAccess.GetInt(14))),
            new FeatureResult(new FeatureSettings(FeatureSet.SelfContainedEmergency.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(24209))));

        // The SoftwareUpdate row's key uses GetInt(5) as the location call and GetInt(2) as the
        // version call, a pairing no other row in this table uses.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(73), new MemoryBankWithVersion(ResourceAccess.GetInt(5), ResourceAccess.GetInt(2), new MemoryBankId(ResourceAccess.GetInt(124), ResourceAccess.GetInt(7))),
            new FeatureResult(new FeatureSettings(FeatureSet.SoftwareUpdate.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(24242))));

        // The three SrBridge rows each use a byte-form bank of their own, so their keys differ in
        // the bank as well as the sub-capability.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(45), new MemoryBankWithVersion(ResourceAccess.GetInt(29), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(174))),
            new FeatureResult(new FeatureSettings(FeatureSet.SrBridgeLoadSpecification.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(24257))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(79), new MemoryBankWithVersion(ResourceAccess.GetInt(10), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(173))),
            new FeatureResult(new FeatureSettings(FeatureSet.SrBridgeRelaySwitchedOutput.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21522))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(88), new MemoryBankWithVersion(ResourceAccess.GetInt(16), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(175))),
            new FeatureResult(new FeatureSettings(FeatureSet.SrBridgeZtvOutput.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21558))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(50), new MemoryBankWithVersion(ResourceAccess.GetInt(10), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(49))),
            new FeatureResult(new FeatureSettings(FeatureSet.SrPowerSupply.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21580))));

        // The SrPowerSupply rows differ only in the location call, selecting GetInt(5) or
        // GetInt(0).
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(50), new MemoryBankWithVersion(ResourceAccess.GetInt(6), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(49))),
            new FeatureResult(new FeatureSettings(FeatureSet.SrPowerSupply.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(21606))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(78), new MemoryBankWithVersion(ResourceAccess.GetInt(6), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(57), ResourceAccess.GetInt(2))),
            new FeatureResult(new FeatureSettings(FeatureSet.StepDimming.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21624))));

        // Three TouchAndDim rows on one bank. The location and version calls together choose among
        // the GetInt(5), GetInt(0) and GetInt(14) settings arguments.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(49), new MemoryBankWithVersion(ResourceAccess.GetInt(10), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(52))),
            new FeatureResult(new FeatureSettings(FeatureSet.TouchAndDim.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(21900))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(49), new MemoryBankWithVersion(ResourceAccess.GetInt(7), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(52))),
            new FeatureResult(new FeatureSettings(FeatureSet.TouchAndDim.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(22040))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(49), new MemoryBankWithVersion(ResourceAccess.GetInt(29), ResourceAccess.GetInt(0), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(52))),
            new FeatureResult(new FeatureSettings(FeatureSet.TouchAndDim.FeatureId, ResourceAccess.GetInt(14), null), StringLookup.qa(22060))));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(110), new MemoryBankWithVersion(ResourceAccess.GetInt(19), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(137), ResourceAccess.GetInt(10))),
            new FeatureResult(new FeatureSettings(FeatureSet.TunableWhite.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22080))));

        // Row order in this list does not affect the main pass, because SingleOrDefault scans
        // every row. It does set the order of the first part of ToCapabilityList's output.
        return scCapDefinitions;
    }

    /// <summary>
    /// A presence table: its rows carry no feature, and both rows must be matched by reported items
    /// before AddOccupancyDaylightFeatures adds its primary feature.
    /// </summary>
    private static List<LayoutEntry> GetOccupancyDaylightLayout()
    {
        List<LayoutEntry> scCapDefinitions = new List<LayoutEntry>();

        // This row is identical to the first row of the alternative table, so the two tables
        // differ only in their second row.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(4), new MemoryBankWithVersion(ResourceAccess.GetInt(29), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(84))), null));

        // Differs from the alternative table's second row only in the location call, GetInt(4)
        // here versus GetInt(43) there.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(6), new MemoryBankWithVersion(ResourceAccess.GetInt(4), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(107))), null));

        return scCapDefinitions;
    }

    private static List<LayoutEntry> GetOccupancyDaylightAlternativeLayout()
    {
        List<LayoutEntry> scCapDefinitions = new List<LayoutEntry>();

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(4), new MemoryBankWithVersion(ResourceAccess.GetInt(29), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(84))), null));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(6), new MemoryBankWithVersion(ResourceAccess.GetInt(43), ResourceAccess.GetInt(5), new MemoryBankId((byte)ResourceAccess.GetInt(107))), null));

        return scCapDefinitions;
    }

    /// <summary>
    /// All four rows must be reported for the ActiLume mode feature. Each uses the version call
    /// GetInt(57) and a two-argument bank, with four different sub-capabilities.
    /// </summary>
    private static List<LayoutEntry> GetActiLumeModeLayout()
    {
        List<LayoutEntry> scCapDefinitions = new List<LayoutEntry>();

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(37), new MemoryBankWithVersion(ResourceAccess.GetInt(6), ResourceAccess.GetInt(57), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(11))), null));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(34), new MemoryBankWithVersion(ResourceAccess.GetInt(7), ResourceAccess.GetInt(57), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(12))), null));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(32), new MemoryBankWithVersion(ResourceAccess.GetInt(4), ResourceAccess.GetInt(57), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(47))), null));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(39), new MemoryBankWithVersion(ResourceAccess.GetInt(10), ResourceAccess.GetInt(57), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(44))), null));

        return scCapDefinitions;
    }

    private static List<LayoutEntry> GetActiLumeGeneralLayout()
    {
        List<LayoutEntry> scCapDefinitions = new List<LayoutEntry>();

        // Differs from the matching row in the alternative table only in the version call,
        // GetInt(5) versus GetInt(45). The other two rows are identical in both tables.
        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(41), new MemoryBankWithVersion(ResourceAccess.GetInt(37), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(64))), null));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(42), new MemoryBankWithVersion(ResourceAccess.GetInt(48), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(21))), null));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(16), new MemoryBankWithVersion(ResourceAccess.GetInt(29), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(24))), null));

        return scCapDefinitions;
    }

    private static List<LayoutEntry> GetActiLumeGeneralAlternativeLayout()
    {
        List<LayoutEntry> scCapDefinitions = new List<LayoutEntry>();

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(41), new MemoryBankWithVersion(ResourceAccess.GetInt(37), ResourceAccess.GetInt(45), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(64))), null));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(42), new MemoryBankWithVersion(ResourceAccess.GetInt(48), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(21))), null));

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(16), new MemoryBankWithVersion(ResourceAccess.GetInt(29), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(24))), null));

        return scCapDefinitions;
    }

    /// <summary>
    /// With a single row, ContainsAllEntries reduces to asking whether this key is reported at
    /// least once.
    /// </summary>
    private static List<LayoutEntry> GetActiLumeSceneLayout()
    {
        List<LayoutEntry> scCapDefinitions = new List<LayoutEntry>();

        scCapDefinitions.Add(new LayoutEntry(
            (SubCapability)ResourceAccess.GetInt(17), new MemoryBankWithVersion(ResourceAccess.GetInt(10), ResourceAccess.GetInt(5), new MemoryBankId(ResourceAccess.GetInt(19), ResourceAccess.GetInt(76))), null));

        return scCapDefinitions;
    }

    /// <summary>
    /// Tries the primary table first and the alternative only if the primary is not fully matched,
    /// so at most one OccupancyDaylight feature is added. The primary gives GetInt(5) as the
    /// settings argument and the alternative gives GetInt(0).
    /// </summary>
    private static void AddOccupancyDaylightFeatures(List<VersionedSubCapability> versionedSubCapabilities, List<FeatureResult> features)
    {
        if (ContainsAllEntries(versionedSubCapabilities, GetOccupancyDaylightLayout()))
        {
            features.Add(new FeatureResult(new FeatureSettings(FeatureSet.OccupancyDaylight.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22107)));
            // Returning here stops a device that satisfies both tables from receiving a second
            // OccupancyDaylight feature.
            return;
        }

        if (ContainsAllEntries(versionedSubCapabilities, GetOccupancyDaylightAlternativeLayout()))
        {
            features.Add(new FeatureResult(new FeatureSettings(FeatureSet.OccupancyDaylight.FeatureId, ResourceAccess.GetInt(0), null), StringLookup.qa(22129)));
        }
    }

    /// <summary>
    /// Runs the mode, general and scene checks in that order. Each check is independent of the
    /// others, so any combination of their features can result.
    /// </summary>
    private static void AddActiLumeFeatures(List<VersionedSubCapability> versionedSubCapabilities, List<FeatureResult> features)
    {
        AddActiLumeModeFeature(versionedSubCapabilities, features);
        AddActiLumeGeneralFeatures(versionedSubCapabilities, features);
        AddActiLumeSceneFeature(versionedSubCapabilities, features);
    }

    private static void AddActiLumeModeFeature(List<VersionedSubCapability> versionedSubCapabilities, List<FeatureResult> features)
    {
        if (ContainsAllEntries(versionedSubCapabilities, GetActiLumeModeLayout()))
        {
            features.Add(new FeatureResult(new FeatureSettings(FeatureSet.ActiLumeMode.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22415)));
        }
    }

    /// <summary>
    /// Either general table is enough. With the short-circuit OR, the alternative table is tested
    /// only when the primary table fails. For example, a device reporting all three alternative
    /// rows fails the first call on its GetInt(45) version row and passes the second.
    /// </summary>
    private static void AddActiLumeGeneralFeatures(List<VersionedSubCapability> versionedSubCapabilities, List<FeatureResult> features)
    {
        if (ContainsAllEntries(versionedSubCapabilities, GetActiLumeGeneralLayout()) || ContainsAllEntries(versionedSubCapabilities, GetActiLumeGeneralAlternativeLayout()))
        {
            // Looks at every reported item, matched or not, and compares only the sub-capability
            // cast to int, ignoring memory bank and version. One such item switches both added
            // features from wired to wireless.
            if (versionedSubCapabilities.Any(cap => (int)cap.SubCapability == ResourceAccess.GetInt(72)))
            {
                features.Add(new FeatureResult(new FeatureSettings(FeatureSet.ActiLumeWirelessGeneral.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22434)));
                // The mode feature id is passed to FeatureSettings with the result of
                // StringLookup.qa(23748) appended; the wired branch and the scene feature append
                // the same call.
                features.Add(new FeatureResult(new FeatureSettings(FeatureSet.ActiLumeWirelessMode.FeatureId + StringLookup.qa(23748), ResourceAccess.GetInt(5), null), StringLookup.qa(22466)));
            }
            else
            {
                features.Add(new FeatureResult(new FeatureSettings(FeatureSet.ActiLumeWiredGeneral.FeatureId, ResourceAccess.GetInt(5), null), StringLookup.qa(22493)));
                features.Add(new FeatureResult(new FeatureSettings(FeatureSet.ActiLumeWiredMode.FeatureId + StringLookup.qa(23748), ResourceAccess.GetInt(5), null), StringLookup.qa(22520)));
            }
        }
    }

    /// <summary>
    /// Adds ActiLumeWiredScene whenever the scene table's single row is reported; unlike the
    /// general check, no wireless variant is considered.
    /// </summary>
    private static void AddActiLumeSceneFeature(List<VersionedSubCapability> versionedSubCapabilities, List<FeatureResult> features)
    {
        if (ContainsAllEntries(versionedSubCapabilities, GetActiLumeSceneLayout()))
        {
            features.Add(new FeatureResult(new FeatureSettings(FeatureSet.ActiLumeWiredScene.FeatureId + StringLookup.qa(23748), ResourceAccess.GetInt(5), null), StringLookup.qa(22294)));
        }
    }

    /// <summary>
    /// Returns true when every row of the layout is matched by some reported capability. Matches are
    /// counted per distinct row, so a capability reported twice counts once. An empty layout always
    /// gives true. Reported items that match no row never affect the result.
    /// </summary>
    private static bool ContainsAllEntries(List<VersionedSubCapability> versionedSubCapabilities, List<LayoutEntry> layout)
    {
        LayoutEntry scCapDefinition;
        // Collects the layout rows hit by reported items, one entry per hit, so a row reported
        // twice appears twice here until Distinct removes the repeat.
        List<LayoutEntry> foundEntries = new List<LayoutEntry>();

        foreach (var cap in versionedSubCapabilities.ToList())
        {
            // FirstOrDefault returns only the first row with a given key. If two rows in one
            // layout shared a key, the second could never be collected and the count below could
            // never reach layout.Count, so keys within a layout must be unique.
            scCapDefinition =
                layout.FirstOrDefault(
                    record => record.SubCapability == cap.SubCapability && record.MemoryBank.Version.Equals(cap.Version) && record.MemoryBank.BankId.Value == cap.MemoryBankId);
            if (scCapDefinition != null)
            {
                foundEntries.Add(scCapDefinition);
            }
        }

        // LayoutEntry does not override Equals, so Distinct compares row objects by reference. For
        // a layout of rows A and B with reported keys A, A and C, the found list is A, A, distinct
        // count 1, not 2, so the result is false. Adding B makes the distinct count 2, so the
        // result is true.
        return foundEntries.Distinct().Count() == layout.Count;
    }

    /// <summary>
    /// One immutable table row: a sub-capability plus MemoryBankWithVersion forms the lookup key,
    /// and Feature is the result emitted for a main-table match.
    /// </summary>
    internal class LayoutEntry
    {
        internal LayoutEntry(SubCapability subCapability, MemoryBankWithVersion memoryBankWithVersion, FeatureResult featureResult)
        {
            SubCapability = subCapability;
            MemoryBank = memoryBankWithVersion;
            Feature = featureResult;
        }

        internal SubCapability SubCapability { get; private set; }

        internal MemoryBankWithVersion MemoryBank { get; private set; }

        /// <summary>
        /// Null for every row of the occupancy-daylight and ActiLume tables. Only
        /// AddMainFeaturesOfDevice reads this property, and it reads it only on main-table rows.
        /// </summary>
        internal FeatureResult Feature { get; private set; }
    }

    /// <summary>
    /// Bundles a MemoryBankVersion with a MemoryBankId. The table lookups compare the Version and
    /// BankId.Value parts against a reported item separately, and do not go through Equals.
    /// </summary>
    internal class MemoryBankWithVersion : IEquatable<MemoryBankWithVersion>
    {
        /// <summary>
        /// The first two arguments only build the MemoryBankVersion and are not kept separately, so
        /// a row's key exposes them only through Version.
        /// </summary>
        internal MemoryBankWithVersion(int lastLocation, int version, MemoryBankId memoryBankId)
        {
            Version = new MemoryBankVersion(lastLocation, version);
            BankId = memoryBankId;
        }

        internal MemoryBankVersion Version { get; private set; }

        internal MemoryBankId BankId { get; private set; }

        /// <summary>
        /// Returns false for null, then requires both the MemoryBankVersion.Equals test and the
        /// MemoryBankId value test to pass, checking the version first.
        /// </summary>
        public bool Equals(MemoryBankWithVersion other)
        {
            if (other == null)
            {
                return false;
            }

            if (!this.Version.Equals(other.Version)) return false;
            if (!this.BankId.Equals(other.BankId)) return false;
            return true;
        }
    }

    /// <summary>
    /// Holds the 16-bit address of a memory bank, set once in either constructor. All comparisons
    /// in this class use Value, so two ids built by different constructors are equal whenever their
    /// ushort values match.
    /// </summary>
    internal class MemoryBankId : IEquatable<MemoryBankId>
    {
        private readonly ushort _value;

        internal MemoryBankId(byte mb)
        {
            // The byte is promoted to int, shifted left by the GetInt(6) result, which C# masks to
            // its low five bits for an int shift, and then cast to ushort, which drops every bit
            // above bit 15.
            _value = (ushort)(mb << ResourceAccess.GetInt(6));
        }

        internal MemoryBankId(int mb, int subMb)
        {
            // The stored value is whatever MessageAddresses.ToAddress returns for the bank and
            // sub-bank pair, so two rows agree on a bank only if ToAddress gives them the same
            // number.
            _value = MessageAddresses.ToAddress(mb, subMb);
        }

        internal ushort Value
        {
            get
            {
                return _value;
            }
        }

        /// <summary>
        /// Returns false for null; otherwise two ids are equal exactly when their ushort values are
        /// equal, whichever constructor built them.
        /// </summary>
        public bool Equals(MemoryBankId other)
        {
            if (other == null)
            {
                return false;
            }
            return this.Value == other.Value;
        }
    }
}
