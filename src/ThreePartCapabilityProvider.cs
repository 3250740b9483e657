/*
 * Returns one capability entry keyed GetInt(10) with the codes GetInt(96), GetInt(19) and
 * GetInt(98). It is built into a new list on every GetItems call through non-virtual helpers.
 */
using System.Collections.Generic;

class ThreePartCapabilityProvider : IItemProvider
{
    public List<CapabilityEntry> GetItems()
    {
        return BuildThreeCapabilities();
    }


    protected List<CapabilityEntry> BuildThreeCapabilities()
    {
        var capabilityBytes = new List<CapabilityEntry>();

        AddThreeCapabilities(capabilityBytes);

        return capabilityBytes;
    }
    /// <summary>
    /// All three indices are also ConfigurationItem indices, in SimplePropertyProvider or
    /// MultiPropertyProvider.
    /// </summary>
    protected void AddThreeCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(96),
                (FeatureCode)ResourceAccess.GetInt(19),
                (FeatureCode)ResourceAccess.GetInt(98)
            }
        });
    }
}
