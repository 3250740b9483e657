/*
 * Produces both capability entries and property entries from one object by implementing
 * IItemProvider and IEntrySource. Each public getter builds a fresh list by calling a fixed
 * sequence of virtual Add hooks. Subclasses change the output by overriding those hooks, and
 * ExtendedCompositeProvider also overrides the build order. ExtendedCompositeProvider fills the
 * empty property hook and inserts an extra capability entry. FinalCompositeProvider builds on it
 * by extending the main properties and the lead capabilities.
 */
using System.Collections.Generic;

class CompositeProvider : IItemProvider, IEntrySource
{
    public List<CapabilityEntry> GetItems()
    {
        return BuildCapabilities();
    }

    public List<IPropertyEntry> GetEntries()
    {
        return BuildProperties();
    }


    /// <summary>
    /// The order of these calls fixes the order of entries in the result: main (keyed GetInt(10)),
    /// then secondary (GetInt(29)), then lead (GetInt(85)). A caller that reads the entries by
    /// position sees them in that order.
    /// </summary>
    protected virtual List<CapabilityEntry> BuildCapabilities()
    {
        var capabilityBytes = new List<CapabilityEntry>();

        AddMainCapabilities(capabilityBytes);
        AddSecondaryCapabilities(capabilityBytes);
        AddLeadCapabilities(capabilityBytes);

        return capabilityBytes;
    }

    /// <summary>
    /// Properties are gathered as main, empty, then extra. AddEmptyProperties adds nothing here, so
    /// the base result holds two MultiValueEntry objects keyed GetInt(29) and GetInt(85), the same
    /// keys as the secondary and lead capability entries.
    /// </summary>
    protected virtual List<IPropertyEntry> BuildProperties()
    {
        var propertyData = new List<IPropertyEntry>();

        AddMainProperties(propertyData);
        AddEmptyProperties(propertyData);
        AddExtraProperties(propertyData);

        return propertyData;
    }

    /// <summary>
    /// Adds one MultiValueEntry whose IndexMap holds a single pair, GetInt(14) mapped to item
    /// GetInt(63). The Extended and Final overrides keep this pair and add others before and after
    /// it.
    /// </summary>
    protected virtual void AddMainProperties(List<IPropertyEntry> propertyData)
    {
        var entry = new MultiValueEntry(ResourceAccess.GetInt(29));
        entry.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(63));
        propertyData.Add(entry);
    }

    /// <summary>
    /// Left empty as a hook, so the base list skips this slot. ExtendedCompositeProvider fills it
    /// with an entry keyed GetInt(4).
    /// </summary>
    protected virtual void AddEmptyProperties(List<IPropertyEntry> propertyData)
    {
    }

    /// <summary>
    /// Neither subclass overrides this, so all three classes end their property list with this
    /// two-pair entry keyed GetInt(85).
    /// </summary>
    protected virtual void AddExtraProperties(List<IPropertyEntry> propertyData)
    {
        var entry = new MultiValueEntry(ResourceAccess.GetInt(85));
        entry.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(76));
        entry.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(74));
        propertyData.Add(entry);
    }

    /// <summary>
    /// No class here overrides this, so every class in this family starts its capability list with
    /// this six-code entry.
    /// </summary>
    protected virtual void AddMainCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(16),
                (FeatureCode)ResourceAccess.GetInt(17),
                (FeatureCode)ResourceAccess.GetInt(67),
                (FeatureCode)ResourceAccess.GetInt(46),
                (FeatureCode)ResourceAccess.GetInt(101),
                (FeatureCode)ResourceAccess.GetInt(23)
            }
        });
    }

    /// <summary>
    /// Adds a single-code entry keyed GetInt(29), the same key as the main property entry.
    /// </summary>
    protected virtual void AddSecondaryCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(29))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(59)
            }
        });
    }

    /// <summary>
    /// Adds six codes keyed GetInt(85). FinalCompositeProvider replaces this whole entry, because
    /// its override does not call the base; it repeats these six in order and appends GetInt(60).
    /// </summary>
    protected virtual void AddLeadCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(85))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(58),
                (FeatureCode)ResourceAccess.GetInt(61),
                (FeatureCode)ResourceAccess.GetInt(65),
                (FeatureCode)ResourceAccess.GetInt(68),
                (FeatureCode)ResourceAccess.GetInt(2),
                (FeatureCode)ResourceAccess.GetInt(62)
            }
        });
    }
}

class ExtendedCompositeProvider : CompositeProvider
{
    /// <summary>
    /// Rebuilds the sequence instead of calling the base, so the trailing entry keyed GetInt(4)
    /// lands between secondary and lead. The result has four entries with keys GetInt(10),
    /// GetInt(29), GetInt(4) and GetInt(85), in that order.
    /// </summary>
    protected override List<CapabilityEntry> BuildCapabilities()
    {
        var capabilityBytes = new List<CapabilityEntry>();

        AddMainCapabilities(capabilityBytes);
        AddSecondaryCapabilities(capabilityBytes);
        AddTrailingCapabilities(capabilityBytes);
        AddLeadCapabilities(capabilityBytes);

        return capabilityBytes;
    }

    /// <summary>
    /// Replaces the base entry rather than adding to it. The IndexMap gains pairs for GetInt(5) and
    /// GetInt(0) ahead of the base's pair that maps GetInt(14) to GetInt(63).
    /// </summary>
    protected override void AddMainProperties(List<IPropertyEntry> propertyData)
    {
        var entry = new MultiValueEntry(ResourceAccess.GetInt(29));
        entry.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(20));
        entry.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(87));
        entry.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(63));
        propertyData.Add(entry);
    }

    /// <summary>
    /// Fills the slot the base leaves empty, so the property list becomes three entries keyed
    /// GetInt(29), GetInt(4) and GetInt(85). These line up with the keys of the capability entries.
    /// </summary>
    protected override void AddEmptyProperties(List<IPropertyEntry> propertyData)
    {
        var entry = new MultiValueEntry(ResourceAccess.GetInt(4));
        entry.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(64));
        entry.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(21));
        entry.IndexMap.Add(ResourceAccess.GetInt(10), (ConfigurationItem)ResourceAccess.GetInt(24));
        propertyData.Add(entry);
    }

    /// <summary>
    /// Not virtual, so FinalCompositeProvider inherits it unchanged. The list holds GetInt(2) three
    /// times and then GetInt(22), kept in the order written.
    /// </summary>
    protected void AddTrailingCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(4))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(2),
                (FeatureCode)ResourceAccess.GetInt(2),
                (FeatureCode)ResourceAccess.GetInt(2),
                (FeatureCode)ResourceAccess.GetInt(22)
            }
        });
    }
}

/// <summary>
/// Inherits Extended's capability order and its filled empty-property slot. It changes only the
/// main property entry and the lead capability entry.
/// </summary>
class FinalCompositeProvider : ExtendedCompositeProvider
{
    /// <summary>
    /// Keeps the same three pairs as ExtendedCompositeProvider and adds a fourth, GetInt(10) mapped
    /// to item GetInt(77), so the entry has four mappings.
    /// </summary>
    protected override void AddMainProperties(List<IPropertyEntry> propertyData)
    {
        var entry = new MultiValueEntry(ResourceAccess.GetInt(29));
        entry.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(20));
        entry.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(87));
        entry.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(63));
        entry.IndexMap.Add(ResourceAccess.GetInt(10), (ConfigurationItem)ResourceAccess.GetInt(77));
        propertyData.Add(entry);
    }

    /// <summary>
    /// This entry sits last in the capability list, because the inherited BuildCapabilities calls
    /// this hook after AddTrailingCapabilities.
    /// </summary>
    protected override void AddLeadCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(85))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(58),
                (FeatureCode)ResourceAccess.GetInt(61),
                (FeatureCode)ResourceAccess.GetInt(65),
                (FeatureCode)ResourceAccess.GetInt(68),
                (FeatureCode)ResourceAccess.GetInt(2),
                (FeatureCode)ResourceAccess.GetInt(62),
                (FeatureCode)ResourceAccess.GetInt(60)
            }
        });
    }
}
