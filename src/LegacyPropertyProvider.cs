/*
 * Returns nine PropertyEntry objects in a fixed order, built into a new list on each GetEntries
 * call. AddLegacyProperties is not virtual, so subclasses cannot change the set by overriding it.
 */
using System.Collections.Generic;

class LegacyPropertyProvider : IEntrySource
{
    public List<IPropertyEntry> GetEntries()
    {
        var propertyData = new List<IPropertyEntry>();

        AddLegacyProperties(propertyData);

        return propertyData;
    }
    /// <summary>
    /// The ConfigurationItem indices run from 156 to 164 in sequence. The second arguments follow
    /// the same order as the first nine entries of MultiPropertyProvider. Only the first entry
    /// passes GetInt(5) as its third argument; the rest pass GetInt(0).
    /// </summary>
    protected void AddLegacyProperties(List<IPropertyEntry> propertyData)
    {
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(156), ResourceAccess.GetInt(10), ResourceAccess.GetInt(5)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(157), ResourceAccess.GetInt(7), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(158), ResourceAccess.GetInt(4), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(159), ResourceAccess.GetInt(43), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(160), ResourceAccess.GetInt(15), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(161), ResourceAccess.GetInt(12), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(162), ResourceAccess.GetInt(44), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(163), ResourceAccess.GetInt(52), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(164), ResourceAccess.GetInt(33), ResourceAccess.GetInt(0)));
    }
}
