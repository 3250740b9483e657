/*
 * Each GetEntries call builds a new list and hands it to FillPropertyData, which adds three
 * entries. Subclasses can override FillPropertyData to change those entries.
 */
using DataAccessLayer;
using DeviceModelLayer;
using DeviceModelLayerInterface;
using System.Collections.Generic;
using Utility;

internal class PropertyDataCatalog : IEntrySource
{
    public List<IPropertyEntry> GetEntries()
    {
        return BuildPropertyData();
    }

    protected virtual List<IPropertyEntry> BuildPropertyData()
    {
        List<IPropertyEntry> propertyData = new List<IPropertyEntry>();

        FillPropertyData(propertyData);
        return propertyData;
    }

    /// <summary>
    /// The GetInt(15) entry goes in first. pos1 and pos2 are built earlier but follow it, in that
    /// order.
    /// </summary>
    protected virtual void FillPropertyData(List<IPropertyEntry> propertyData)
    {
        IPropertyEntry pos1 = new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(11), ResourceAccess.GetInt(69),
            ResourceAccess.GetInt(0));
        IPropertyEntry pos2 = new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(12), ResourceAccess.GetInt(76),
            ResourceAccess.GetInt(0));
        propertyData.Add(new PropertyEntry(
            (ConfigurationItem)ResourceAccess.GetInt(15), ResourceAccess.GetInt(24), ResourceAccess.GetInt(5)));
        propertyData.Add(pos1);
        propertyData.Add(pos2);
    }
}
