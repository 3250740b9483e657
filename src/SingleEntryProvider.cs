/*
 * Returns a new list on each GetEntries call with one PropertyEntry for item GetInt(92), passing
 * GetInt(10) and GetInt(0) as its other arguments.
 */
using System.Collections.Generic;

class SingleEntryProvider : IEntrySource
{
    public List<IPropertyEntry> GetEntries()
    {
        return BuildSingleProperty();
    }


    protected List<IPropertyEntry> BuildSingleProperty()
    {
        var propertyData = new List<IPropertyEntry>();

        AddSingleProperty(propertyData);

        return propertyData;
    }
    protected void AddSingleProperty(List<IPropertyEntry> propertyData)
    {
        // Item index 92 also appears among SequencedCapabilityProvider's feature codes.
        var entry = new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(92), ResourceAccess.GetInt(10), ResourceAccess.GetInt(0));
        propertyData.Add(entry);
    }
}
