/*
 * Builds two lists on demand: capability entries, each a GetInt value with feature codes, and
 * property entries, each a GetInt value with an index map. Each call starts a fresh list and runs
 * a fixed sequence of Add methods, and each method appends one entry. The methods are overloaded
 * on the list's element type, and subclasses change the output by overriding single steps or whole
 * sequences.
 */
using DataAccessLayer;
using DeviceModelLayer;
using DeviceModelLayerInterface;
using System.Collections.Generic;
using Utility;

internal class DefaultCapabilityCatalog : IItemProvider, IEntrySource
{
    /// <summary>
    /// Returns a new list on each call, which holds five entries with this class's steps.
    /// </summary>
    public List<CapabilityEntry> GetItems()
    {
        return BuildCapabilityBytes();
    }

    public List<IPropertyEntry> GetEntries()
    {
        return BuildPropertyData();
    }

    /// <summary>
    /// The call order sets the list order: core, extended, supplementary, auxiliary, final. A
    /// subclass that overrides one step keeps this order.
    /// </summary>
    protected virtual List<CapabilityEntry> BuildCapabilityBytes()
    {
        var capabilities = new List<CapabilityEntry>();
        AddCoreCapabilityBytes(capabilities);
        AddExtendedCapabilityBytes(capabilities);
        AddSupplementaryCapabilityBytes(capabilities);
        AddAuxiliaryCapabilityBytes(capabilities);
        AddFinalCapabilityBytes(capabilities);
        return capabilities;
    }

    /// <summary>
    /// Only three groups have property entries here, so supplementary and final add capability
    /// entries only.
    /// </summary>
    protected virtual List<IPropertyEntry> BuildPropertyData()
    {
        var propertyData = new List<IPropertyEntry>();
        AddCoreCapabilityBytes(propertyData);
        AddExtendedCapabilityBytes(propertyData);
        AddAuxiliaryCapabilityBytes(propertyData);
        return propertyData;
    }

    /// <summary>
    /// Uses the GetInt(10) value, the same one the core property entry uses, so the two lists match
    /// by group.
    /// </summary>
    protected virtual void AddCoreCapabilityBytes(List<CapabilityEntry> capabilityBytes)
    {
        //Create capability with the specific supported action
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>() 
            {
                (FeatureCode)ResourceAccess.GetInt(5), (FeatureCode)ResourceAccess.GetInt(14), (FeatureCode)ResourceAccess.GetInt(10), (FeatureCode)ResourceAccess.GetInt(7), (FeatureCode)ResourceAccess.GetInt(29), (FeatureCode)ResourceAccess.GetInt(4), (FeatureCode)ResourceAccess.GetInt(6), (FeatureCode)ResourceAccess.GetInt(43)
            }
        });
    }

    /// <summary>
    /// One index pair for the core group. The overload by list type lets BuildPropertyData call the
    /// same name as BuildCapabilityBytes.
    /// </summary>
    protected virtual void AddCoreCapabilityBytes(List<IPropertyEntry> propertyData)
    {
        var entry = new MultiValueEntry(ResourceAccess.GetInt(10));
        entry.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(14));
        propertyData.Add(entry);
    }

    /// <summary>
    /// The five pairs form a chain in which each value is the next key. For example, key GetInt(10)
    /// maps to GetInt(7), and then key GetInt(7) maps to GetInt(29).
    /// </summary>
    protected virtual void AddExtendedCapabilityBytes(List<IPropertyEntry> propertyData)
    {
        var entry = new MultiValueEntry(ResourceAccess.GetInt(29));
        entry.IndexMap.Add(ResourceAccess.GetInt(2), (ConfigurationItem)ResourceAccess.GetInt(10));
        entry.IndexMap.Add(ResourceAccess.GetInt(10), (ConfigurationItem)ResourceAccess.GetInt(7));
        entry.IndexMap.Add(ResourceAccess.GetInt(7), (ConfigurationItem)ResourceAccess.GetInt(29));
        entry.IndexMap.Add(ResourceAccess.GetInt(29), (ConfigurationItem)ResourceAccess.GetInt(4));
        entry.IndexMap.Add(ResourceAccess.GetInt(4), (ConfigurationItem)ResourceAccess.GetInt(6));
        propertyData.Add(entry);
    }

    /// <summary>
    /// Uses the GetInt(85) value, matching the auxiliary capability entry.
    /// </summary>
    protected virtual void AddAuxiliaryCapabilityBytes(List<IPropertyEntry> propertyData)
    {
        var entry = new MultiValueEntry(ResourceAccess.GetInt(85));
        entry.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(5));
        entry.IndexMap.Add(ResourceAccess.GetInt(29), (ConfigurationItem)ResourceAccess.GetInt(0));
        propertyData.Add(entry);
    }

    /// <summary>
    /// Shares GetInt(29) with the extended property entry. RevisedCapabilityCatalog moves both to
    /// GetInt(7).
    /// </summary>
    protected virtual void AddExtendedCapabilityBytes(List<CapabilityEntry> capabilityBytes)
    {
        //Create capability with the specific supported action
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(29))
        {
            Capabilities = new List<FeatureCode>(){
                (FeatureCode)ResourceAccess.GetInt(85), (FeatureCode)ResourceAccess.GetInt(15), (FeatureCode)ResourceAccess.GetInt(11), (FeatureCode)ResourceAccess.GetInt(12), (FeatureCode)ResourceAccess.GetInt(47), (FeatureCode)ResourceAccess.GetInt(44),(FeatureCode)ResourceAccess.GetInt(50),(FeatureCode)ResourceAccess.GetInt(52)}
        });
    }

    /// <summary>
    /// Only this class's BuildCapabilityBytes calls it. RevisedCapabilityCatalog's sequence leaves
    /// it out, so overriding it below Revised changes nothing.
    /// </summary>
    protected virtual void AddSupplementaryCapabilityBytes(List<CapabilityEntry> capabilityBytes)
    {
        //Create capability with the specific supported action
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(6))
        {
            Capabilities = new List<FeatureCode>(){
                (FeatureCode)ResourceAccess.GetInt(86)}
        });
    }

    protected virtual void AddAuxiliaryCapabilityBytes(List<CapabilityEntry> capabilityBytes)
    {
        //Create capability with the specific supported action
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(85))
        {
            Capabilities = new List<FeatureCode>() { (FeatureCode)ResourceAccess.GetInt(33), (FeatureCode)ResourceAccess.GetInt(35), (FeatureCode)ResourceAccess.GetInt(28),(FeatureCode)ResourceAccess.GetInt(71),(FeatureCode)ResourceAccess.GetInt(26)
                ,(FeatureCode)ResourceAccess.GetInt(27)
                ,(FeatureCode)ResourceAccess.GetInt(30)
                ,(FeatureCode)ResourceAccess.GetInt(53)
            }
        });
    }

    /// <summary>
    /// Final entry with two codes. It has no property counterpart in this class.
    /// </summary>
    protected virtual void AddFinalCapabilityBytes(List<CapabilityEntry> capabilityBytes)
    {
        //Create capability with the specific supported action
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(11))
        {
            Capabilities = new List<FeatureCode>() { (FeatureCode)ResourceAccess.GetInt(2), (FeatureCode)ResourceAccess.GetInt(51) }
        });
    }
}
