/*
 * Maps a version number to the provider whose list should be used, creating a new provider on each
 * call and returning its GetItems or GetEntries result. The switch-based resolvers subtract the
 * value returned by ResourceAccess.GetInt(5) and treat the difference as an offset. Any offset
 * without its own case goes to a default provider. CapabilityVersionResolver and
 * CapabilityVersionResolverV2 choose between two providers by an exact match with that value. The
 * remaining resolvers construct a single provider type.
 */
using System.Collections.Generic;

internal static class CapabilityResolver
{
    internal static List<CapabilityEntry> ResolveCapabilities(int version)
    {
        // The difference from the base value GetInt(5) picks the provider. Offsets 2 and 3, any
        // negative offset and anything above 6 all fall to LegacyCapabilityCatalog. A new provider
        // instance is created on every call.
        switch (version - ResourceAccess.GetInt(5))
        {
            case 0:
                return new DefaultCapabilityCatalog().GetItems();
            case 1:
                return new RevisedCapabilityCatalog().GetItems();
            // With version equal to GetInt(5) + 4 the offset is 4, and PatchedCapabilityCatalog
            // supplies the list.
            case 4:
                return new PatchedCapabilityCatalog().GetItems();
            case 5:
                return new CompactCapabilityCatalog().GetItems();
            case 6:
                return new FullCapabilityCatalog().GetItems();
            default:
                return new LegacyCapabilityCatalog().GetItems();
        }
    }

    /// <summary>
    /// Uses the same offset-to-catalog table as ResolveCapabilities, so one version gets its
    /// capabilities and properties from the same catalog type. A case changed in one switch must be
    /// changed in the other to keep that pairing.
    /// </summary>
    internal static List<IPropertyEntry> ResolveProperties(int version)
    {
        switch (version - ResourceAccess.GetInt(5))
        {
            case 0:
                return new DefaultCapabilityCatalog().GetEntries();
            case 1:
                return new RevisedCapabilityCatalog().GetEntries();
            case 4:
                return new PatchedCapabilityCatalog().GetEntries();
            case 5:
                return new CompactCapabilityCatalog().GetEntries();
            case 6:
                return new FullCapabilityCatalog().GetEntries();
            default:
                return new LegacyCapabilityCatalog().GetEntries();
        }
    }
}

internal static class PropertyResolver
{
    internal static List<IPropertyEntry> SelectProperties(int version)
    {
        // Offsets 0 to 3 map to the first four catalogs in order. Versions below the base, and any offset
        // above 3, get FinalPropertyDataCatalog.
        switch (version - ResourceAccess.GetInt(5))
        {
            case 0:
                return new PropertyDataCatalog().GetEntries();
            case 1:
                return new DefaultPropertyDataCatalog().GetEntries();
            // A version equal to GetInt(5) + 2 reaches NullPropertyDataCatalog here, while the
            // same version falls to the default LegacyCapabilityCatalog in CapabilityResolver,
            // because the two resolvers use different tables.
            case 2:
                return new NullPropertyDataCatalog().GetEntries();
            case 3:
                return new SubstitutePropertyDataCatalog().GetEntries();
            default:
                return new FinalPropertyDataCatalog().GetEntries();
        }
    }
}

internal static class ExtendedPropertyResolver
{
    /// <summary>
    /// Offsets 0 to 5 pick six providers in order. A negative offset or one above 5 returns
    /// PagedPropertyProvider, so that provider also serves every version below GetInt(5).
    /// </summary>
    internal static List<IPropertyEntry> SelectExtendedProperties(int version)
    {
        switch (version - ResourceAccess.GetInt(5))
        {
            case 0:
                return new PropertyProviderBase().GetEntries();
            case 1:
                return new ExtendedPropertyProvider().GetEntries();
            case 2:
                return new FullPropertyProvider().GetEntries();
            case 3:
                return new SummaryPropertyProvider().GetEntries();
            case 4:
                return new CompactPropertyProvider().GetEntries();
            // GetInt(5) + 5 gives DetailedPropertyProvider. GetInt(5) + 6 has a case in
            // CapabilityResolver and VersionedResolver but falls to PagedPropertyProvider here.
            case 5:
                return new DetailedPropertyProvider().GetEntries();
            default:
                return new PagedPropertyProvider().GetEntries();
        }
    }
}

internal static class CapabilityResolverSimple
{
    internal static List<CapabilityEntry> ResolveSimpleCapabilities(int version)
    {
        return new CapabilityProvider().GetItems();
    }
}

internal static class CapabilityResolverLatest
{
    internal static List<CapabilityEntry> ResolveLatestCapabilities(int version)
    {
        return new DefaultCapabilityProvider().GetItems();
    }
}

internal static class InitialPropertyResolver
{
    internal static List<IPropertyEntry> ResolveInitialProperties(int version)
    {
        return new InitialPropertyProvider().GetEntries();
    }
}

internal static class BasicPropertyResolver
{
    internal static List<IPropertyEntry> ResolveBasicProperties(int version)
    {
        return new BasicPropertyProvider().GetEntries();
    }
}

internal static class LegacyPropertyResolver
{
    internal static List<IPropertyEntry> ResolveLegacyProperties(int version)
    {
        return new LegacyPropertyProvider().GetEntries();
    }
}

internal static class CapabilityVersionResolver
{
    /// <summary>
    /// Only a version exactly equal to GetInt(5) gets BaseCapabilityProvider; every other value,
    /// above or below, gets FixedCapabilitySet.
    /// </summary>
    internal static List<CapabilityEntry> SelectCapabilities(int version)
    {
        if (version == ResourceAccess.GetInt(5))
        {
            return new BaseCapabilityProvider().GetItems();
        }
        return new FixedCapabilitySet().GetItems();
    }
}

internal static class SimplePropertyResolver
{
    internal static List<IPropertyEntry> ResolveSimpleProperties(int version)
    {
        return new SimplePropertyProvider().GetEntries();
    }
}

internal static class PairPropertyResolver
{
    internal static List<IPropertyEntry> ResolvePairProperties(int version)
    {
        return new PairPropertyProvider().GetEntries();
    }
}

internal static class SingleCapabilityResolver
{
    internal static List<CapabilityEntry> ResolveSingleCapability(int version)
    {
        return new SingleCapabilityProvider().GetItems();
    }
}

internal static class CapabilityVersionResolverV2
{
    /// <summary>
    /// Uses the same two-way test as CapabilityVersionResolver: an exact match gets
    /// VirtualCapabilityProvider, anything else gets OverrideCapabilityProvider.
    /// </summary>
    internal static List<CapabilityEntry> SelectCapabilitiesV2(int version)
    {
        if (version == ResourceAccess.GetInt(5))
        {
            return new VirtualCapabilityProvider().GetItems();
        }
        return new OverrideCapabilityProvider().GetItems();
    }
}

internal static class ThreePartCapabilityResolver
{
    internal static List<CapabilityEntry> ResolveThreePartCapabilities(int version)
    {
        return new ThreePartCapabilityProvider().GetItems();
    }
}

internal static class SequencedCapabilityResolver
{
    internal static List<CapabilityEntry> ResolveSequencedCapabilities(int version)
    {
        return new SequencedCapabilityProvider().GetItems();
    }
}

internal static class SingleEntryResolver
{
    internal static List<IPropertyEntry> ResolveSingleEntry(int version)
    {
        return new SingleEntryProvider().GetEntries();
    }
}

internal static class MultiPropertyResolver
{
    internal static List<IPropertyEntry> ResolveMultiProperties(int version)
    {
        return new MultiPropertyProvider().GetEntries();
    }
}

internal static class VersionedResolver
{
    internal static List<CapabilityEntry> ResolveVersionedCapabilities(int version)
    {
        // Offsets 0 to 6 map to seven providers in order, ending with PropertySetC. The default
        // CapabilitySetB takes offsets above 6 and any version below GetInt(5). For example,
        // GetInt(5) + 5 gives CapabilitySetA.
        switch (version - ResourceAccess.GetInt(5))
        {
            case 0:
                return new CompositeProvider().GetItems();
            case 1:
                return new ExtendedCompositeProvider().GetItems();
            case 2:
                return new FinalCompositeProvider().GetItems();
            case 3:
                return new PropertySetA().GetItems();
            case 4:
                return new PropertySetB().GetItems();
            case 5:
                return new CapabilitySetA().GetItems();
            case 6:
                return new PropertySetC().GetItems();
            default:
                return new CapabilitySetB().GetItems();
        }
    }

    /// <summary>
    /// Mirrors ResolveVersionedCapabilities case for case, so a version's capabilities and
    /// properties come from the same provider class. Both switches must change together when a case
    /// is added.
    /// </summary>
    internal static List<IPropertyEntry> ResolveVersionedProperties(int version)
    {
        switch (version - ResourceAccess.GetInt(5))
        {
            case 0:
                return new CompositeProvider().GetEntries();
            case 1:
                return new ExtendedCompositeProvider().GetEntries();
            case 2:
                return new FinalCompositeProvider().GetEntries();
            case 3:
                return new PropertySetA().GetEntries();
            case 4:
                return new PropertySetB().GetEntries();
            case 5:
                return new CapabilitySetA().GetEntries();
            case 6:
                return new PropertySetC().GetEntries();
            default:
                return new CapabilitySetB().GetEntries();
        }
    }
}

internal static class DefaultCapabilitySetResolver
{
    internal static List<CapabilityEntry> ResolveDefaultCapabilitySet(int version)
    {
        // Builds a fresh DefaultCapabilitySet per call, so each call returns a new one-entry list.
        return new DefaultCapabilitySet().GetItems();
    }
}
