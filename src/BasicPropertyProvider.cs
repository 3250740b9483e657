/*
 * Returns a fixed list of eighteen PropertyEntry objects through IEntrySource. GetEntries calls
 * BuildProperties, which fills a new list through AddProperties, so every call returns a fresh
 * list in the same order. Neither helper is virtual, so a subclass cannot change the contents by
 * overriding them.
 */
using System.Collections.Generic;

class BasicPropertyProvider : IEntrySource
{
    public List<IPropertyEntry> GetEntries()
    {
        return BuildProperties();
    }


    protected List<IPropertyEntry> BuildProperties()
    {
        var propertyData = new List<IPropertyEntry>();

        AddProperties(propertyData);

        return propertyData;
    }
    /// <summary>
    /// Each entry gets a ConfigurationItem cast from GetInt and then two more GetInt values. The
    /// third argument is GetInt(5) for the first, fourth, fifth and eighth entries and GetInt(0)
    /// for all the others.
    /// </summary>
    protected void AddProperties(List<IPropertyEntry> propertyData)
    {
        // The GetInt indices cast to ConfigurationItem on this line and the next five (67, 16, 17,
        // 46, 101, 23) are the same ones CompositeProvider.AddMainCapabilities casts to
        // FeatureCode, in a different order.
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(67), ResourceAccess.GetInt(10), ResourceAccess.GetInt(5)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(16), ResourceAccess.GetInt(7), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(17), ResourceAccess.GetInt(4), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(46), ResourceAccess.GetInt(43), ResourceAccess.GetInt(5)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(101), ResourceAccess.GetInt(85), ResourceAccess.GetInt(5)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(23), ResourceAccess.GetInt(15), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(56), ResourceAccess.GetInt(12), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(57), ResourceAccess.GetInt(44), ResourceAccess.GetInt(5)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(73), ResourceAccess.GetInt(50), ResourceAccess.GetInt(0)));
        // GetInt(59) here, and 58, 60, 61, 65, 68, 62 and 22 below, also appear as FeatureCode
        // indices in the secondary, lead and trailing capability lists of the CompositeProvider
        // family.
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(59), ResourceAccess.GetInt(86), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(58), ResourceAccess.GetInt(35), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(60), ResourceAccess.GetInt(71), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(61), ResourceAccess.GetInt(27), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(65), ResourceAccess.GetInt(30), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(68), ResourceAccess.GetInt(48), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(62), ResourceAccess.GetInt(37), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(22), ResourceAccess.GetInt(32), ResourceAccess.GetInt(0)));
        // GetInt(75) is the same index that SingleCapabilityProvider casts to FeatureCode.
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(75), ResourceAccess.GetInt(38), ResourceAccess.GetInt(0)));
    }
}
