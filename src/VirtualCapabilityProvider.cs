/*
 * Returns one capability entry keyed GetInt(10) from a new list on every GetItems call. Only the
 * AddVirtualCapabilities hook is virtual, so OverrideCapabilityProvider changes the entry's codes
 * while the list-building step stays fixed.
 */
using System.Collections.Generic;

class VirtualCapabilityProvider : IItemProvider
{
    public List<CapabilityEntry> GetItems()
    {
        return BuildVirtualCapabilities();
    }


    protected List<CapabilityEntry> BuildVirtualCapabilities()
    {
        var capabilityBytes = new List<CapabilityEntry>();

        AddVirtualCapabilities(capabilityBytes);

        return capabilityBytes;
    }
    protected virtual void AddVirtualCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(97)
            }
        });
    }
}

class OverrideCapabilityProvider : VirtualCapabilityProvider
{
    /// <summary>
    /// Does not call the base hook, so the base's single code GetInt(97) is repeated here and
    /// GetInt(100) is appended. This gives two codes in one entry, not two entries.
    /// </summary>
    protected override void AddVirtualCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(97),
                (FeatureCode)ResourceAccess.GetInt(100)
            }
        });
    }
}
