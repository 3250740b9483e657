/*
 * Supplies one capability entry keyed GetInt(10) with the codes GetInt(109) and GetInt(151). A new
 * list is built on every GetItems call through the virtual BuildCapabilities and AddCapabilities
 * hooks.
 */
using System.Collections.Generic;

class DefaultCapabilityProvider : IItemProvider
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
    /// Both code indices here also appear as ConfigurationItem indices in MultiPropertyProvider.
    /// </summary>
    protected virtual void AddCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(109),
                (FeatureCode)ResourceAccess.GetInt(151)
            }
        });
    }
}
