/*
 * Returns a new list on each GetItems call holding one capability entry keyed GetInt(10) with the
 * single feature code GetInt(75). The helpers are not virtual, so subclasses cannot change the
 * entry by overriding them.
 */
using System.Collections.Generic;

class SingleCapabilityProvider : IItemProvider
{
    public List<CapabilityEntry> GetItems()
    {
        return BuildCapabilities();
    }


    protected List<CapabilityEntry> BuildCapabilities()
    {
        var capabilityBytes = new List<CapabilityEntry>();

        AddSingleCapability(capabilityBytes);

        return capabilityBytes;
    }
    protected void AddSingleCapability(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(75)
            }
        });
    }
}
