/*
 * Returns two capability entries in a fixed order: first one keyed GetInt(10) with three codes,
 * then one keyed GetInt(7) with one code. GetItems creates a new list and fills it through two
 * non-virtual helpers, so the order of the two calls decides the order of the entries.
 */
using System.Collections.Generic;

class SequencedCapabilityProvider : IItemProvider
{
    public List<CapabilityEntry> GetItems()
    {
        return BuildSequencedCapabilities();
    }


    protected List<CapabilityEntry> BuildSequencedCapabilities()
    {
        var capabilityBytes = new List<CapabilityEntry>();

        AddSequencedCapability(capabilityBytes);
        AddSecondCapability(capabilityBytes);

        return capabilityBytes;
    }
    protected void AddSequencedCapability(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(91),
                (FeatureCode)ResourceAccess.GetInt(92),
                (FeatureCode)ResourceAccess.GetInt(93)
            }
        });
    }
    /// <summary>
    /// Its key, GetInt(7), matches the second argument of the GetInt(94) entry in
    /// PairPropertyProvider.
    /// </summary>
    protected void AddSecondCapability(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(7))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(94)
            }
        });
    }
}
