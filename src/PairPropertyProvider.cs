/*
 * Returns two PropertyEntry objects, items GetInt(93) and GetInt(94), both with GetInt(5) as their
 * third argument. They go into a new list built on each GetEntries call.
 */
using System.Collections.Generic;

class PairPropertyProvider : IEntrySource
{
    public List<IPropertyEntry> GetEntries()
    {
        var propertyData = new List<IPropertyEntry>();

        AddPairProperties(propertyData);

        return propertyData;
    }
    protected void AddPairProperties(List<IPropertyEntry> propertyData)
    {
        // Items 93 and 94 are the same indices that SequencedCapabilityProvider uses as feature
        // codes.
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(93), ResourceAccess.GetInt(10), ResourceAccess.GetInt(5)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(94), ResourceAccess.GetInt(7), ResourceAccess.GetInt(5)));
    }
}
