/*
 * Returns one PropertyEntry for item GetInt(96), passing GetInt(10) as both of its last two
 * arguments, in a new list on each GetEntries call.
 */
using System.Collections.Generic;

class SimplePropertyProvider : IEntrySource
{
    public List<IPropertyEntry> GetEntries()
    {
        var propertyData = new List<IPropertyEntry>();

        AddSimpleProperties(propertyData);

        return propertyData;
    }
    protected void AddSimpleProperties(List<IPropertyEntry> propertyData)
    {
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(96), ResourceAccess.GetInt(10), ResourceAccess.GetInt(10)));
    }
}
