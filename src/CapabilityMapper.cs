/*
 * Turns a list of FeatureCode values into SubCapability values in two passes over the same
 * caller-owned list, which is changed in place. First, fixed pairs of codes that are both present
 * are replaced by one combined sub-capability. Then each remaining code found in a freshly built
 * lookup table is expanded into its sub-capabilities. A code used by either pass is removed from
 * the input, so afterwards the caller's list holds only codes neither pass recognized. Every code
 * and sub-capability is read from ResourceAccess by table index, so the numbers in this file are
 * positions in that table, not enum values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CapabilitiesModule;

static class CapabilityMapper
{
    /// <summary>
    /// The result lists combined sub-capabilities first, then settings sub-capabilities in the
    /// order their codes appear in the input.
    /// </summary>
    static internal List<SubCapability> ResolveSubCapabilities(List<FeatureCode> capabilities)
    {
        // Runs before any lookup, so a null list fails here and not partway through the passes.
        ThrowIfArgumentNullException(capabilities);
        List<SubCapability> subCapabilities = new List<SubCapability>();

        // Must run before the settings pass: FeatureCodeAt(24) is also a settings key. With codes
        // 24 and 25 both present, the pair yields SubCapabilityAt(20) and 24 is removed before it
        // could yield SubCapabilityAt(68). With 24 alone, the settings pass maps it to
        // SubCapabilityAt(68).
        AddCombinedSubCapabilities(capabilities, subCapabilities);

        AddSettingsSubCapabilities(capabilities, subCapabilities);

        return subCapabilities;
    }

    #region Combined Capabilities

    /// <summary>
    /// List.Remove drops only the first match, so if a code appears twice, its extra copy stays in
    /// the list for the settings pass. If only one code of a pair is present, nothing is added or
    /// removed for that pair.
    /// </summary>
    private static void AddCombinedSubCapabilities(List<FeatureCode> capabilities, List<SubCapability> subCapabilities)
    {
        if (capabilities.Contains(FeatureCodeAt(16)) && capabilities.Contains(FeatureCodeAt(17)))
        {
            // The codes are removed only after both were confirmed present, so a half pair is left
            // untouched.
            subCapabilities.Add(SubCapabilityAt(23));
            capabilities.Remove(FeatureCodeAt(16));
            capabilities.Remove(FeatureCodeAt(17));
        }

        // Tested independently of the first pair, so both combined sub-capabilities can be added
        // in one call, the first always ahead of the second.
        if (capabilities.Contains(FeatureCodeAt(24)) && capabilities.Contains(FeatureCodeAt(25)))
        {
            subCapabilities.Add(SubCapabilityAt(20));
            capabilities.Remove(FeatureCodeAt(24));
            capabilities.Remove(FeatureCodeAt(25));
        }
    }

    #endregion

    #region Settings Capabilities

    private static void AddSettingsSubCapabilities(List<FeatureCode> capabilities, List<SubCapability> subCapabilities)
    {
        // Built anew on every call, so no table is shared between calls; each mapped list is
        // copied into the result by AddRange.
        Dictionary<FeatureCode, List<SubCapability>> settingsSubCapabilities = BuildDictionaryHierarchy();

        // Iterates a snapshot because removing from a List<T> while enumerating it throws
        // InvalidOperationException. A code listed twice appears twice in the snapshot, so its
        // sub-capabilities are added twice.
        foreach (FeatureCode settingCapability in capabilities.ToList())
        {
            // Codes without an entry are skipped and stay in the caller's list.
            if (!settingsSubCapabilities.ContainsKey(settingCapability)) continue;
            subCapabilities.AddRange(settingsSubCapabilities[settingCapability]);
            // Removes one occurrence per iteration, so each duplicate in the snapshot removes its
            // own copy.
            capabilities.Remove(settingCapability);
        }
    }

    /// <summary>
    /// Each key maps to one or more sub-capabilities, whose list order is kept in the output.
    /// Dictionary.Add throws ArgumentException if two key indices resolve to the same FeatureCode,
    /// so every key index here must hold a distinct value in the resource table.
    /// </summary>
    static private Dictionary<FeatureCode, List<SubCapability>> BuildDictionaryHierarchy()
    {
        var dictionaryHierarchy = new Dictionary<FeatureCode, List<SubCapability>>();

        dictionaryHierarchy.Add(FeatureCodeAt(14), new List<SubCapability>() { SubCapabilityAt(26) });
        dictionaryHierarchy.Add(FeatureCodeAt(0), new List<SubCapability>() { SubCapabilityAt(27) });
        dictionaryHierarchy.Add(FeatureCodeAt(7), new List<SubCapability>() { SubCapabilityAt(28) });
        dictionaryHierarchy.Add(FeatureCodeAt(29), new List<SubCapability>() { SubCapabilityAt(30) });
        dictionaryHierarchy.Add(FeatureCodeAt(10), new List<SubCapability>() { SubCapabilityAt(31) });
        dictionaryHierarchy.Add(FeatureCodeAt(32), new List<SubCapability>() { SubCapabilityAt(33) });
        dictionaryHierarchy.Add(FeatureCodeAt(34), new List<SubCapability>() { SubCapabilityAt(35) });
        // This key expands to six sub-capabilities, added to the result in exactly this order.
        dictionaryHierarchy.Add(FeatureCodeAt(6), new List<SubCapability>() { SubCapabilityAt(36), SubCapabilityAt(37), SubCapabilityAt(34), SubCapabilityAt(38), SubCapabilityAt(32), SubCapabilityAt(39) });
        // SubCapabilityAt(16) and SubCapabilityAt(17) read the same stored integers as
        // FeatureCodeAt(16) and FeatureCodeAt(17) in the first combined pair, since both helpers
        // index one table; only the enum type differs.
        dictionaryHierarchy.Add(FeatureCodeAt(40), new List<SubCapability>() { SubCapabilityAt(41), SubCapabilityAt(42), SubCapabilityAt(16), SubCapabilityAt(17) });
        dictionaryHierarchy.Add(FeatureCodeAt(43), new List<SubCapability>() { SubCapabilityAt(44) });
        dictionaryHierarchy.Add(FeatureCodeAt(45), new List<SubCapability>() { SubCapabilityAt(46) });
        dictionaryHierarchy.Add(FeatureCodeAt(47), new List<SubCapability>() { SubCapabilityAt(48) });
        dictionaryHierarchy.Add(FeatureCodeAt(44), new List<SubCapability>() { SubCapabilityAt(49) });
        dictionaryHierarchy.Add(FeatureCodeAt(50), new List<SubCapability>() { SubCapabilityAt(51) });
        dictionaryHierarchy.Add(FeatureCodeAt(52), new List<SubCapability>() { SubCapabilityAt(53) });
        dictionaryHierarchy.Add(FeatureCodeAt(33), new List<SubCapability>() { SubCapabilityAt(54) });
        dictionaryHierarchy.Add(FeatureCodeAt(35), new List<SubCapability>() { SubCapabilityAt(55) });
        dictionaryHierarchy.Add(FeatureCodeAt(23), new List<SubCapability>() { SubCapabilityAt(56) });
        dictionaryHierarchy.Add(FeatureCodeAt(56), new List<SubCapability>() { SubCapabilityAt(57) });
        dictionaryHierarchy.Add(FeatureCodeAt(58), new List<SubCapability>() { SubCapabilityAt(59) });
        dictionaryHierarchy.Add(FeatureCodeAt(60), new List<SubCapability>() { SubCapabilityAt(5) });
        dictionaryHierarchy.Add(FeatureCodeAt(61), new List<SubCapability>() { SubCapabilityAt(58) });
        dictionaryHierarchy.Add(FeatureCodeAt(62), new List<SubCapability>() { SubCapabilityAt(60) });
        dictionaryHierarchy.Add(FeatureCodeAt(63), new List<SubCapability>() { SubCapabilityAt(61) });
        dictionaryHierarchy.Add(FeatureCodeAt(64), new List<SubCapability>() { SubCapabilityAt(65) });
        dictionaryHierarchy.Add(FeatureCodeAt(21), new List<SubCapability>() { SubCapabilityAt(62) });
        dictionaryHierarchy.Add(FeatureCodeAt(66), new List<SubCapability>() { SubCapabilityAt(67) });
        dictionaryHierarchy.Add(FeatureCodeAt(24), new List<SubCapability>() { SubCapabilityAt(68) });
        dictionaryHierarchy.Add(FeatureCodeAt(69), new List<SubCapability>() { SubCapabilityAt(22) });
        dictionaryHierarchy.Add(FeatureCodeAt(28), new List<SubCapability>() { SubCapabilityAt(70) });
        dictionaryHierarchy.Add(FeatureCodeAt(27), new List<SubCapability>() { SubCapabilityAt(71) });
        dictionaryHierarchy.Add(FeatureCodeAt(55), new List<SubCapability>() { SubCapabilityAt(72) });
        dictionaryHierarchy.Add(FeatureCodeAt(59), new List<SubCapability>() { SubCapabilityAt(73) });
        dictionaryHierarchy.Add(FeatureCodeAt(74), new List<SubCapability>() { SubCapabilityAt(75) });
        dictionaryHierarchy.Add(FeatureCodeAt(76), new List<SubCapability>() { SubCapabilityAt(0) });
        dictionaryHierarchy.Add(FeatureCodeAt(77), new List<SubCapability>() { SubCapabilityAt(14) });
        dictionaryHierarchy.Add(FeatureCodeAt(78), new List<SubCapability>() { SubCapabilityAt(10) });
        dictionaryHierarchy.Add(FeatureCodeAt(79), new List<SubCapability>() { SubCapabilityAt(7) });
        dictionaryHierarchy.Add(FeatureCodeAt(22), new List<SubCapability>() { SubCapabilityAt(29) });
        dictionaryHierarchy.Add(FeatureCodeAt(80), new List<SubCapability>() { SubCapabilityAt(11), SubCapabilityAt(12) });
        dictionaryHierarchy.Add(FeatureCodeAt(81), new List<SubCapability>() { SubCapabilityAt(47) });
        dictionaryHierarchy.Add(FeatureCodeAt(82), new List<SubCapability>() { SubCapabilityAt(4) });
        dictionaryHierarchy.Add(FeatureCodeAt(83), new List<SubCapability>() { SubCapabilityAt(6) });
        dictionaryHierarchy.Add(FeatureCodeAt(84), new List<SubCapability>() { SubCapabilityAt(43) });
        dictionaryHierarchy.Add(FeatureCodeAt(9), new List<SubCapability>() { SubCapabilityAt(85) });
        dictionaryHierarchy.Add(FeatureCodeAt(48), new List<SubCapability>() { SubCapabilityAt(86) });
        dictionaryHierarchy.Add(FeatureCodeAt(36), new List<SubCapability>() { SubCapabilityAt(52) });
        dictionaryHierarchy.Add(FeatureCodeAt(53), new List<SubCapability>() { SubCapabilityAt(87) });
        dictionaryHierarchy.Add(FeatureCodeAt(39), new List<SubCapability>() { SubCapabilityAt(63) });
        dictionaryHierarchy.Add(FeatureCodeAt(75), new List<SubCapability>() { SubCapabilityAt(66) });
        dictionaryHierarchy.Add(FeatureCodeAt(88), new List<SubCapability>() { SubCapabilityAt(64) });
        dictionaryHierarchy.Add(FeatureCodeAt(41), new List<SubCapability>() { SubCapabilityAt(21) });
        dictionaryHierarchy.Add(FeatureCodeAt(42), new List<SubCapability>() { SubCapabilityAt(24) });
        dictionaryHierarchy.Add(FeatureCodeAt(49), new List<SubCapability>() { SubCapabilityAt(69) });
        dictionaryHierarchy.Add(FeatureCodeAt(18), new List<SubCapability>() { SubCapabilityAt(74) });
        dictionaryHierarchy.Add(FeatureCodeAt(89), new List<SubCapability>() { SubCapabilityAt(76) });
        dictionaryHierarchy.Add(FeatureCodeAt(90), new List<SubCapability>() { SubCapabilityAt(77) });
        dictionaryHierarchy.Add(FeatureCodeAt(54), new List<SubCapability>() { SubCapabilityAt(78) });
        dictionaryHierarchy.Add(FeatureCodeAt(91), new List<SubCapability>() { SubCapabilityAt(79) });
        dictionaryHierarchy.Add(FeatureCodeAt(92), new List<SubCapability>() { SubCapabilityAt(45) });
        dictionaryHierarchy.Add(FeatureCodeAt(93), new List<SubCapability>() { SubCapabilityAt(88) });
        dictionaryHierarchy.Add(FeatureCodeAt(94), new List<SubCapability>() { SubCapabilityAt(18) });
        dictionaryHierarchy.Add(FeatureCodeAt(95), new List<SubCapability>() { SubCapabilityAt(15) });
        dictionaryHierarchy.Add(FeatureCodeAt(96), new List<SubCapability>() { SubCapabilityAt(25) });
        dictionaryHierarchy.Add(FeatureCodeAt(19), new List<SubCapability>() { SubCapabilityAt(40) });
        dictionaryHierarchy.Add(FeatureCodeAt(97), new List<SubCapability>() { SubCapabilityAt(82) });
        dictionaryHierarchy.Add(FeatureCodeAt(98), new List<SubCapability>() { SubCapabilityAt(99) });
        dictionaryHierarchy.Add(FeatureCodeAt(51), new List<SubCapability>() { SubCapabilityAt(50) });
        dictionaryHierarchy.Add(FeatureCodeAt(100), new List<SubCapability>() { SubCapabilityAt(83) });
        dictionaryHierarchy.Add(FeatureCodeAt(20), new List<SubCapability>() { SubCapabilityAt(101) });
        dictionaryHierarchy.Add(FeatureCodeAt(102), new List<SubCapability>() { SubCapabilityAt(84) });
        dictionaryHierarchy.Add(FeatureCodeAt(103), new List<SubCapability>() { SubCapabilityAt(1) });
        dictionaryHierarchy.Add(FeatureCodeAt(104), new List<SubCapability>() { SubCapabilityAt(105) });
        dictionaryHierarchy.Add(FeatureCodeAt(106), new List<SubCapability>() { SubCapabilityAt(107) });
        dictionaryHierarchy.Add(FeatureCodeAt(108), new List<SubCapability>() { SubCapabilityAt(9) });
        dictionaryHierarchy.Add(FeatureCodeAt(109), new List<SubCapability>() { SubCapabilityAt(110) });

        return dictionaryHierarchy;
    }

    #endregion

    #region Common Methods
    /// <summary>
    /// Only a null list is rejected; an empty list passes and produces an empty result with nothing
    /// removed.
    /// </summary>
    private static void ThrowIfArgumentNullException(List<FeatureCode> capabilities)
    {
        if (capabilities == null)
        {
            throw new ArgumentNullException("capabilities");
        }
    }

    /// <summary>
    /// The int is cast to the enum without a range check, so any value read becomes a FeatureCode
    /// even if no named member matches it.
    /// </summary>
    private static FeatureCode FeatureCodeAt(int index)
    {
        return (FeatureCode)ResourceAccess.GetInt(index);
    }

    /// <summary>
    /// Reads the same table as FeatureCodeAt, so one index gives the same integer under either enum
    /// type.
    /// </summary>
    private static SubCapability SubCapabilityAt(int index)
    {
        return (SubCapability)ResourceAccess.GetInt(index);
    }
    #endregion

}
