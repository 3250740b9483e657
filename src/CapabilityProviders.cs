/*
 * Supplies fixed capability lists: each provider's GetItems builds a fresh List<CapabilityEntry>
 * and fills it with entries whose keys and feature codes all come from ResourceAccess.GetInt.
 * DefaultCapabilitySet and FallbackCapabilityProvider stand alone, with non-virtual methods and
 * one entry each. CapabilityProviderBase heads a chain (V2, V3, V4, V5). In that chain every
 * subclass overrides AddCapabilities without calling base, so each level restates its whole list
 * rather than appending to its parent's. Along the chain, each level's codes include its parent's
 * codes in the same order, with more added.
 */
using System.Collections.Generic;

internal class DefaultCapabilitySet : IItemProvider
{
    /// <summary>
    /// Returns a new list on every call, so a caller that changes it does not affect what later
    /// calls return.
    /// </summary>
    public List<CapabilityEntry> GetItems()
    {
        return BuildCapabilities();
    }

    protected List<CapabilityEntry> BuildCapabilities()
    {
        List<CapabilityEntry> capabilityBytes = new List<CapabilityEntry>();
        AddDefaultCapabilities(capabilityBytes);
        return capabilityBytes;
    }

    /// <summary>
    /// Adds one entry keyed by GetInt(10) holding three feature codes. The method is not virtual,
    /// so a subclass cannot change through it what GetItems returns.
    /// </summary>
    protected void AddDefaultCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(87), (FeatureCode)ResourceAccess.GetInt(63), (FeatureCode)ResourceAccess.GetInt(64)
            }
        });
    }
}

internal class CapabilityProviderBase : IItemProvider
{
    public List<CapabilityEntry> GetItems()
    {
        return BuildCapabilities();
    }

    /// <summary>
    /// Virtual so a subclass may replace the whole build, though V2 through V5 override only
    /// AddCapabilities and reuse this list creation.
    /// </summary>
    protected virtual List<CapabilityEntry> BuildCapabilities()
    {
        List<CapabilityEntry> capabilityBytes = new List<CapabilityEntry>();
        AddCapabilities(capabilityBytes);
        return capabilityBytes;
    }

    /// <summary>
    /// Adds the single GetInt(10) entry with four codes. Each override replaces this call entirely,
    /// so a code added here does not reach V2 to V5 unless it is also copied into each of their
    /// lists.
    /// </summary>
    protected virtual void AddCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(21), (FeatureCode)ResourceAccess.GetInt(24), (FeatureCode)ResourceAccess.GetInt(69),
                (FeatureCode)ResourceAccess.GetInt(74)
            }
        });
    }
}

internal class CapabilityProviderV2 : CapabilityProviderBase
{
    /// <summary>
    /// Restates the base's four codes and appends four more, giving one entry with eight codes.
    /// </summary>
    protected override void AddCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(21), (FeatureCode)ResourceAccess.GetInt(24), (FeatureCode)ResourceAccess.GetInt(69),
                (FeatureCode)ResourceAccess.GetInt(74), (FeatureCode)ResourceAccess.GetInt(76), (FeatureCode)ResourceAccess.GetInt(77),
                (FeatureCode)ResourceAccess.GetInt(78), (FeatureCode)ResourceAccess.GetInt(79)
            }
        });
    }
}

internal class CapabilityProviderV3 : CapabilityProviderV2
{
    /// <summary>
    /// Keeps V2's GetInt(10) entry and adds a second entry keyed by GetInt(7), so the list holds
    /// the GetInt(10) entry first and then the GetInt(7) one.
    /// </summary>
    protected override void AddCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(21), (FeatureCode)ResourceAccess.GetInt(24), (FeatureCode)ResourceAccess.GetInt(69),
                (FeatureCode)ResourceAccess.GetInt(74), (FeatureCode)ResourceAccess.GetInt(76), (FeatureCode)ResourceAccess.GetInt(77),
                (FeatureCode)ResourceAccess.GetInt(78), (FeatureCode)ResourceAccess.GetInt(79)
            }
        });
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(7))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(66), (FeatureCode)ResourceAccess.GetInt(45)
            }
        });
    }
}

internal class CapabilityProviderV4 : CapabilityProviderV3
{
    /// <summary>
    /// Same two entries as V3, with GetInt(88) appended to the GetInt(7) entry, giving it three
    /// codes.
    /// </summary>
    protected override void AddCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(21), (FeatureCode)ResourceAccess.GetInt(24), (FeatureCode)ResourceAccess.GetInt(69),
                (FeatureCode)ResourceAccess.GetInt(74), (FeatureCode)ResourceAccess.GetInt(76), (FeatureCode)ResourceAccess.GetInt(77),
                (FeatureCode)ResourceAccess.GetInt(78), (FeatureCode)ResourceAccess.GetInt(79)
            }
        });
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(7))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(66), (FeatureCode)ResourceAccess.GetInt(45), (FeatureCode)ResourceAccess.GetInt(88)
            }
        });
    }
}

internal class CapabilityProviderV5 : CapabilityProviderV4
{
    /// <summary>
    /// Same as V4 except that GetInt(18) is appended to the second entry, so a caller gets two
    /// entries with eight and four codes.
    /// </summary>
    protected override void AddCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(21), (FeatureCode)ResourceAccess.GetInt(24), (FeatureCode)ResourceAccess.GetInt(69),
                (FeatureCode)ResourceAccess.GetInt(74), (FeatureCode)ResourceAccess.GetInt(76), (FeatureCode)ResourceAccess.GetInt(77),
                (FeatureCode)ResourceAccess.GetInt(78), (FeatureCode)ResourceAccess.GetInt(79)
            }
        });
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(7))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(66), (FeatureCode)ResourceAccess.GetInt(45), (FeatureCode)ResourceAccess.GetInt(88),
                (FeatureCode)ResourceAccess.GetInt(18)
            }
        });
    }
}

internal class FallbackCapabilityProvider : IItemProvider
{
    public List<CapabilityEntry> GetItems()
    {
        return BuildCapabilities();
    }

    protected List<CapabilityEntry> BuildCapabilities()
    {
        List<CapabilityEntry> capabilityBytes = new List<CapabilityEntry>();
        AddDefaultCapabilities(capabilityBytes);
        return capabilityBytes;
    }

    /// <summary>
    /// Builds one GetInt(10) entry with two codes; it shares only its key with the other providers
    /// here, and as in DefaultCapabilitySet nothing in it is virtual.
    /// </summary>
    protected void AddDefaultCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(80), (FeatureCode)ResourceAccess.GetInt(81)
            }
        });
    }
}
