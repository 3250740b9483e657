using System;
using System.Collections.Generic;

/// <summary>
///     Memory bank versiyonlarına göre değerlerin döndüren sınıf
/// </summary>
internal static class VersionedEntryFactory
{
    /// <summary>
    ///     memory bank ve versiyonuna göre capability degerlerini donder
    /// </summary>
    /// <param name="memoryBank">memorybank degeri</param>
    /// <param name="version">memory bank versiyonu</param>
    /// <returns>capability listesi, bilinmeyen memory bank icin null</returns>
    internal static List<CapabilityEntry> CreateCapabilityEntries(MemoryBankId memoryBank, int version)
    {
        // Stays null when the container matches none of the branches below, and callers get that
        // null as the unknown-bank result.
        List<CapabilityEntry> result = null;
        ushort dataContainer = memoryBank.Address;
        // Branches are tried in order and the first container match wins. Each branch hands the
        // bank version to its own resolver, which picks the list for that version.
        if (dataContainer == ResourceAccess.GetInt(112))
        {
            // The containers looked up with keys 112, 13 and 122 are also handled by
            // CreatePropertyEntries. The other capability containers have no property list there.
            result = CapabilityResolver.ResolveCapabilities(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(115))
        {
            result = CapabilityResolverSimple.ResolveSimpleCapabilities(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(13))
        {
            result = VersionedResolver.ResolveVersionedCapabilities(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(120))
        {
            result = DefaultCapabilitySetResolver.ResolveDefaultCapabilitySet(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(121))
        {
            result = SchemaItemFactory.CreateSchemaItems(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(122))
        {
            result = DefaultSchemaFactory.CreateDefaultItems(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(113))
        {
            result = ExtendedSchemaFactory.CreateExtendedItems(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(114))
        {
            result = FallbackSchemaFactory.CreateFallbackItems(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(138))
        {
            result = SequencedCapabilityResolver.ResolveSequencedCapabilities(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(119))
        {
            result = ThreePartCapabilityResolver.ResolveThreePartCapabilities(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(139))
        {
            result = SingleCapabilityResolver.ResolveSingleCapability(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(117))
        {
            result = CapabilityVersionResolverV2.SelectCapabilitiesV2(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(111))
        {
            result = CapabilityVersionResolver.SelectCapabilities(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(118))
        {
            result = LegacySchemaFactory.CreateLegacySchemaItems(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(140))
        {
            result = CapabilityResolverLatest.ResolveLatestCapabilities(version);
        }

        // A null return means no capability list exists for this bank. A non-null list is passed
        // back exactly as the resolver returned it.
        return result;
    }

    /// <summary>
    ///     memory bank ve versiyonuna göre property degerlerini donder
    /// </summary>
    /// <param name="memoryBank">memorybank degeri</param>
    /// <param name="version">memory bank versiyonu</param>
    /// <returns>property listesi, bilinmeyen memory bank icin null</returns>
    internal static List<IPropertyEntry> CreatePropertyEntries(MemoryBankId memoryBank, int version)
    {
        // Stays null for a container outside this property set, which is a different set from the
        // one in CreateCapabilityEntries.
        List<IPropertyEntry> result = null;
        ushort dataContainer = memoryBank.Address;
        // Same first-match rule as CreateCapabilityEntries. For the key 122 container this method calls
        // CreateDefaultEntries, not CreateDefaultItems.
        if (dataContainer == ResourceAccess.GetInt(112))
        {
            result = CapabilityResolver.ResolveProperties(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(143))
        {
            result = PropertyResolver.SelectProperties(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(142))
        {
            result = ExtendedPropertyResolver.SelectExtendedProperties(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(144))
        {
            result = BasicPropertyResolver.ResolveBasicProperties(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(13))
        {
            result = VersionedResolver.ResolveVersionedProperties(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(122))
        {
            result = DefaultSchemaFactory.CreateDefaultEntries(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(145))
        {
            result = LegacyPropertyResolver.ResolveLegacyProperties(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(141))
        {
            result = SingleEntryResolver.ResolveSingleEntry(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(146))
        {
            result = MultiPropertyResolver.ResolveMultiProperties(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(147))
        {
            result = PairPropertyResolver.ResolvePairProperties(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(148))
        {
            result = SimplePropertyResolver.ResolveSimpleProperties(version);
        }
        else if (dataContainer == ResourceAccess.GetInt(149))
        {
            result = InitialPropertyResolver.ResolveInitialProperties(version);
        }

        // A null return means the bank has no property list.
        return result;
    }
}
