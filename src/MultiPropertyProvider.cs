/*
 * Returns fifteen PropertyEntry objects in a fixed order through IEntrySource. GetEntries creates
 * a new list on every call and fills it with the non-virtual AddMultiProperties.
 */
using System.Collections.Generic;

class MultiPropertyProvider : IEntrySource
{
    public List<IPropertyEntry> GetEntries()
    {
        var propertyData = new List<IPropertyEntry>();

        AddMultiProperties(propertyData);

        return propertyData;
    }
    /// <summary>
    /// Only the first entry passes GetInt(5) as its third argument; every other entry passes
    /// GetInt(0).
    /// </summary>
    protected void AddMultiProperties(List<IPropertyEntry> propertyData)
    {
        // Several ConfigurationItem indices here match FeatureCode indices used by capability
        // providers: 19 and 98 in ThreePartCapabilityProvider, and 102, 106, 103 and 108 in
        // FixedCapabilitySet. Also 97 and 100 in OverrideCapabilityProvider, 104 in
        // ExtendedCapabilityProvider, and 109 and 151 in DefaultCapabilityProvider.
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(19), ResourceAccess.GetInt(10), ResourceAccess.GetInt(5)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(98), ResourceAccess.GetInt(7), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(97), ResourceAccess.GetInt(4), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(100), ResourceAccess.GetInt(43), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(102), ResourceAccess.GetInt(15), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(106), ResourceAccess.GetInt(12), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(103), ResourceAccess.GetInt(44), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(108), ResourceAccess.GetInt(52), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(104), ResourceAccess.GetInt(33), ResourceAccess.GetInt(0)));
        // The nine entries above use the same second arguments, in the same order, as
        // LegacyPropertyProvider. From this entry on, the list has no counterpart there.
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(109), ResourceAccess.GetInt(28), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(151), ResourceAccess.GetInt(26), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(153), ResourceAccess.GetInt(51), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(152), ResourceAccess.GetInt(53), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(155), ResourceAccess.GetInt(36), ResourceAccess.GetInt(0)));
        propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(154), ResourceAccess.GetInt(34), ResourceAccess.GetInt(0)));
    }
}
