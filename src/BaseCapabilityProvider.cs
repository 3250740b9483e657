/*
 * Supplies capability lists through IItemProvider. GetItems builds a new list on every call by
 * running BuildCapabilities, which passes an empty list to the virtual AddCapabilities hook.
 * FixedCapabilitySet changes the result only by overriding that hook.
 */
using System.Collections.Generic;

class BaseCapabilityProvider : IItemProvider
{
    public List<CapabilityEntry> GetItems()
    {
        return BuildCapabilities();
    }


    protected virtual List<CapabilityEntry> BuildCapabilities()
    {
        var capabilityBytes = new List<CapabilityEntry>();

        AddCapabilities(capabilityBytes);

        return capabilityBytes;
    }
    /// <summary>
    /// Adds one entry keyed GetInt(10) with three feature codes. An override that does not call
    /// this base version replaces this entry rather than adding to it.
    /// </summary>
    protected virtual void AddCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(102),
                (FeatureCode)ResourceAccess.GetInt(106),
                (FeatureCode)ResourceAccess.GetInt(103)
            }
        });
    }
}

class FixedCapabilitySet : BaseCapabilityProvider
{
    /// <summary>
    /// Does not call the base hook, so it repeats the base's three codes in the same order and
    /// appends GetInt(108) as a fourth, still inside a single entry.
    /// </summary>
    protected override void AddCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(102),
                (FeatureCode)ResourceAccess.GetInt(106),
                (FeatureCode)ResourceAccess.GetInt(103),
                (FeatureCode)ResourceAccess.GetInt(108)
            }
        });
    }
}
