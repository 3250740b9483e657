/*
 * Builds capability lists through an overridable hook that adds nothing by default. As a result,
 * EmptyCapabilityProvider, NullCapabilityBase and NullCapabilityProvider all return a new empty
 * list from GetItems. ExtendedCapabilityProvider, at the end of the chain, is the only class here
 * whose hook adds an entry.
 */
using System.Collections.Generic;

class EmptyCapabilityProvider : IItemProvider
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
    protected virtual void AddCapabilities(List<CapabilityEntry> capabilityBytes)
    {
    }
}

class NullCapabilityBase : EmptyCapabilityProvider
{
    protected override void AddCapabilities(List<CapabilityEntry> capabilityBytes)
    {
    }
}

class NullCapabilityProvider : NullCapabilityBase
{
    protected override void AddCapabilities(List<CapabilityEntry> capabilityBytes)
    {
    }
}

class ExtendedCapabilityProvider : NullCapabilityProvider
{
    /// <summary>
    /// Replaces the empty hooks rather than extending them. It adds one entry keyed GetInt(10)
    /// whose five codes are GetInt(2) four times and then GetInt(104), kept in that order.
    /// </summary>
    protected override void AddCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(2),
                (FeatureCode)ResourceAccess.GetInt(2),
                (FeatureCode)ResourceAccess.GetInt(2),
                (FeatureCode)ResourceAccess.GetInt(2),
                (FeatureCode)ResourceAccess.GetInt(104)
            }
        });
    }
}
