/*
 * Extends FinalCompositeProvider through a chain of subclasses: PropertySetA, PropertySetB,
 * CapabilitySetA, PropertySetC and CapabilitySetB. Each overrides one or two hooks among
 * AddMainProperties, AddEmptyProperties, AddMainCapabilities and AddLeadCapabilities. Every
 * override adds one entry to the list it is given and never calls base, so it replaces the
 * parent's version of that hook, and hooks a class leaves alone come from its nearest ancestor.
 * The property hooks add a MultiValueEntry whose IndexMap pairs GetInt indexes with
 * ConfigurationItem values. Each later main-property set keeps the earlier pairs in order and
 * appends one more.
 */
using System.Collections.Generic;

internal class PropertySetA : FinalCompositeProvider
{
    /// <summary>
    /// Adds five index pairs in the key order GetInt(5), GetInt(0), GetInt(14), GetInt(10),
    /// GetInt(7), inside an entry built with GetInt(29).
    /// </summary>
    protected override void AddMainProperties(List<IPropertyEntry> propertyData)
    {
        MultiValueEntry temp = new MultiValueEntry(ResourceAccess.GetInt(29));
        temp.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(20));
        temp.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(87));
        temp.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(63));
        temp.IndexMap.Add(ResourceAccess.GetInt(10), (ConfigurationItem)ResourceAccess.GetInt(77));
        temp.IndexMap.Add(ResourceAccess.GetInt(7), (ConfigurationItem)ResourceAccess.GetInt(78));

        propertyData.Add(temp);
    }
}

internal class PropertySetB : PropertySetA
{
    /// <summary>
    /// Repeats PropertySetA's five pairs and adds index GetInt(29) mapped to GetInt(79), six pairs
    /// in all.
    /// </summary>
    protected override void AddMainProperties(List<IPropertyEntry> propertyData)
    {
        MultiValueEntry temp = new MultiValueEntry(ResourceAccess.GetInt(29));
        temp.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(20));
        temp.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(87));
        temp.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(63));
        temp.IndexMap.Add(ResourceAccess.GetInt(10), (ConfigurationItem)ResourceAccess.GetInt(77));
        temp.IndexMap.Add(ResourceAccess.GetInt(7), (ConfigurationItem)ResourceAccess.GetInt(78));
        temp.IndexMap.Add(ResourceAccess.GetInt(29), (ConfigurationItem)ResourceAccess.GetInt(79));

        propertyData.Add(temp);
    }

    /// <summary>
    /// Adds a separate MultiValueEntry built with GetInt(4) that holds three pairs; CapabilitySetA,
    /// PropertySetC and CapabilitySetB inherit it unchanged.
    /// </summary>
    protected override void AddEmptyProperties(List<IPropertyEntry> propertyData)
    {
        MultiValueEntry temp = new MultiValueEntry(ResourceAccess.GetInt(4));
        temp.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(64));
        temp.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(21));
        temp.IndexMap.Add(ResourceAccess.GetInt(10), (ConfigurationItem)ResourceAccess.GetInt(69));

        propertyData.Add(temp);
    }
}

internal class CapabilitySetA : PropertySetB
{
    /// <summary>
    /// Adds one CapabilityEntry keyed by GetInt(10) with eight codes, while both property hooks
    /// stay as PropertySetB defines them.
    /// </summary>
    protected override void AddMainCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(16), (FeatureCode)ResourceAccess.GetInt(17), (FeatureCode)ResourceAccess.GetInt(67),
                (FeatureCode)ResourceAccess.GetInt(46), (FeatureCode)ResourceAccess.GetInt(101), (FeatureCode)ResourceAccess.GetInt(56),
                (FeatureCode)ResourceAccess.GetInt(57), (FeatureCode)ResourceAccess.GetInt(73)
            }
        });
    }
}

internal class PropertySetC : CapabilitySetA
{
    /// <summary>
    /// Holds seven pairs: PropertySetB's six plus index GetInt(4) mapped to GetInt(45). The
    /// capability override from CapabilitySetA still applies.
    /// </summary>
    protected override void AddMainProperties(List<IPropertyEntry> propertyData)
    {
        MultiValueEntry temp = new MultiValueEntry(ResourceAccess.GetInt(29));
        temp.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(20));
        temp.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(87));
        temp.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(63));
        temp.IndexMap.Add(ResourceAccess.GetInt(10), (ConfigurationItem)ResourceAccess.GetInt(77));
        temp.IndexMap.Add(ResourceAccess.GetInt(7), (ConfigurationItem)ResourceAccess.GetInt(78));
        temp.IndexMap.Add(ResourceAccess.GetInt(29), (ConfigurationItem)ResourceAccess.GetInt(79));
        temp.IndexMap.Add(ResourceAccess.GetInt(4), (ConfigurationItem)ResourceAccess.GetInt(45));

        propertyData.Add(temp);
    }
}

internal class CapabilitySetB : PropertySetC
{
    /// <summary>
    /// The only override of AddLeadCapabilities here, adding an entry keyed by GetInt(85) with
    /// eight codes; every other hook comes from PropertySetC and its ancestors.
    /// </summary>
    protected override void AddLeadCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(85))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(58), (FeatureCode)ResourceAccess.GetInt(61), (FeatureCode)ResourceAccess.GetInt(65),
                (FeatureCode)ResourceAccess.GetInt(68), (FeatureCode)ResourceAccess.GetInt(2), (FeatureCode)ResourceAccess.GetInt(62),
                (FeatureCode)ResourceAccess.GetInt(60), (FeatureCode)ResourceAccess.GetInt(20)
            }
        });
    }
}
