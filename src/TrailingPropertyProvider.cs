/*
 * TrailingPropertyProvider answers two requests, each with a list built fresh per call: GetItems
 * returns one capability entry and GetEntries returns an ordered list of property entries. Two
 * protected AddCapabilities overloads fill these lists. The compiler picks between them by the
 * list's element type, so BuildCapabilities and BuildProperties reach different methods despite
 * the shared name. The property list has one virtual hook, AddTrailingProperties.
 * TrailingPropertySet overrides it to put a MultiValueEntry where the base puts a single
 * PropertyEntry, at the same spot in the sequence.
 */
using System.Collections.Generic;

internal class TrailingPropertySet : TrailingPropertyProvider
{
    /// <summary>
    /// Replaces the base's PropertyEntry for GetInt(128) with a MultiValueEntry built with
    /// GetInt(86) that maps index GetInt(2) to GetInt(128) and GetInt(5) to GetInt(89). The list
    /// length stays the same because one entry still goes in.
    /// </summary>
    protected override void AddTrailingProperties(List<IPropertyEntry> propertyData)
    {
        MultiValueEntry temp = new MultiValueEntry(ResourceAccess.GetInt(86));
        temp.IndexMap.Add(ResourceAccess.GetInt(2), (ConfigurationItem)ResourceAccess.GetInt(128));
        temp.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(89));

        propertyData.Add(temp);
    }
}

internal class TrailingPropertyProvider : IItemProvider, IEntrySource
{
    public List<CapabilityEntry> GetItems()
    {
        return BuildCapabilities();
    }

    public List<IPropertyEntry> GetEntries()
    {
        return BuildProperties();
    }

    protected List<CapabilityEntry> BuildCapabilities()
    {
        List<CapabilityEntry> capabilityBytes = new List<CapabilityEntry>();
        AddCapabilities(capabilityBytes);
        return capabilityBytes;
    }

    protected List<IPropertyEntry> BuildProperties()
    {
        List<IPropertyEntry> propertyData = new List<IPropertyEntry>();
        // Resolves to the List<IPropertyEntry> overload by argument type, not to the capability
        // overload further down.
        AddCapabilities(propertyData);
        return propertyData;
    }

    /// <summary>
    /// Appends entries in a fixed order that GetEntries returns as is: four PropertyEntry items, a
    /// MultiValueEntry with eight index pairs, one PropertyEntry, a MultiValueEntry with two pairs,
    /// two PropertyEntry items, the hook's output, then three more PropertyEntry items. That makes
    /// thirteen entries in all when the hook adds one.
    /// </summary>
    protected void AddCapabilities(List<IPropertyEntry> propertyData)
    {
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(88), ResourceAccess.GetInt(10), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(18), ResourceAccess.GetInt(29), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(25), ResourceAccess.GetInt(6), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(40), ResourceAccess.GetInt(85), ResourceAccess.GetInt(5)));

        MultiValueEntry first = new MultiValueEntry(ResourceAccess.GetInt(15));
        first.IndexMap.Add(ResourceAccess.GetInt(2), (ConfigurationItem)ResourceAccess.GetInt(99));
        first.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(66));
        first.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(82));
        first.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(83));
        first.IndexMap.Add(ResourceAccess.GetInt(10), (ConfigurationItem)ResourceAccess.GetInt(84));
        first.IndexMap.Add(ResourceAccess.GetInt(7), (ConfigurationItem)ResourceAccess.GetInt(107));
        first.IndexMap.Add(ResourceAccess.GetInt(29), (ConfigurationItem)ResourceAccess.GetInt(1));
        first.IndexMap.Add(ResourceAccess.GetInt(4), (ConfigurationItem)ResourceAccess.GetInt(105));
        propertyData.Add(first);

        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(9), ResourceAccess.GetInt(11), ResourceAccess.GetInt(5)));

        MultiValueEntry second = new MultiValueEntry(ResourceAccess.GetInt(12));
        second.IndexMap.Add(ResourceAccess.GetInt(2), (ConfigurationItem)ResourceAccess.GetInt(110));
        second.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(72));
        propertyData.Add(second);

        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(90), ResourceAccess.GetInt(47), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(150), ResourceAccess.GetInt(50), ResourceAccess.GetInt(0)));

        // The hook's output lands tenth (index 9), ahead of the three entries that follow, so a
        // subclass cannot use it to append at the end of the list.
        AddTrailingProperties(propertyData);

        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(80), ResourceAccess.GetInt(33), ResourceAccess.GetInt(5)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(81), ResourceAccess.GetInt(35), ResourceAccess.GetInt(5)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(91), ResourceAccess.GetInt(28), ResourceAccess.GetInt(5)));
    }

    protected virtual void AddTrailingProperties(List<IPropertyEntry> propertyData)
    {
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(128), ResourceAccess.GetInt(86), ResourceAccess.GetInt(5)));
    }

    /// <summary>
    /// The capability overload used by GetItems: it adds one entry keyed by GetInt(15) with three
    /// codes.
    /// </summary>
    protected void AddCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(15))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(2), (FeatureCode)ResourceAccess.GetInt(2), (FeatureCode)ResourceAccess.GetInt(25)
            }
        });
    }
}
