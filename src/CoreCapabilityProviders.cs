/*
 * Builds capability lists in two steps: BuildCapabilities creates a fresh list, then calls
 * AddCoreCapabilities and then AddOptionalCapabilities. As a result the core entry keyed by
 * GetInt(10) comes before any optional entry keyed by GetInt(7). The inheritance runs
 * CoreCapabilityProvider, CoreCapabilityProviderV3, CoreCapabilityProviderV2,
 * OptionalCapabilityProvider, OptionalCapabilityProviderV2. Each override replaces its hook
 * outright instead of adding to the parent's result, and a class that leaves a hook alone inherits
 * the nearest override above it.
 */
using System.Collections.Generic;

internal class CoreCapabilityProvider : IItemProvider
{
    public List<CapabilityEntry> GetItems()
    {
        return BuildCapabilities();
    }

    protected virtual List<CapabilityEntry> BuildCapabilities()
    {
        List<CapabilityEntry> capabilityBytes = new List<CapabilityEntry>();
        AddCoreCapabilities(capabilityBytes);
        // Runs after the core step so that optional entries follow it. The base version adds
        // nothing, so CoreCapabilityProvider and CoreCapabilityProviderV3 return a single entry.
        AddOptionalCapabilities(capabilityBytes);
        return capabilityBytes;
    }

    protected virtual void AddCoreCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(82), (FeatureCode)ResourceAccess.GetInt(83), (FeatureCode)ResourceAccess.GetInt(84),
                (FeatureCode)ResourceAccess.GetInt(107), (FeatureCode)ResourceAccess.GetInt(1)
            }
        });
    }

    protected virtual void AddOptionalCapabilities(List<CapabilityEntry> capabilityBytes)
    {
    }
}

internal class OptionalCapabilityProviderV2 : OptionalCapabilityProvider
{
    /// <summary>
    /// Inherits CoreCapabilityProviderV2's eight-code core entry. Its optional entry repeats
    /// OptionalCapabilityProvider's five codes and adds GetInt(95), so the result is two entries of
    /// eight and six codes.
    /// </summary>
    protected override void AddOptionalCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(7))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(72), (FeatureCode)ResourceAccess.GetInt(90), (FeatureCode)ResourceAccess.GetInt(150),
                (FeatureCode)ResourceAccess.GetInt(128), (FeatureCode)ResourceAccess.GetInt(89), (FeatureCode)ResourceAccess.GetInt(95)
            }
        });
    }
}

internal class OptionalCapabilityProvider : CoreCapabilityProviderV2
{
    /// <summary>
    /// Replaces V2's single-code optional entry with five codes, keeping GetInt(72) first; the core
    /// entry comes from CoreCapabilityProviderV2.
    /// </summary>
    protected override void AddOptionalCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(7))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(72), (FeatureCode)ResourceAccess.GetInt(90), (FeatureCode)ResourceAccess.GetInt(150),
                (FeatureCode)ResourceAccess.GetInt(128), (FeatureCode)ResourceAccess.GetInt(89)
            }
        });
    }
}

internal class CoreCapabilityProviderV2 : CoreCapabilityProviderV3
{
    /// <summary>
    /// Restates CoreCapabilityProviderV3's seven codes and appends GetInt(110).
    /// </summary>
    protected override void AddCoreCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(82), (FeatureCode)ResourceAccess.GetInt(83), (FeatureCode)ResourceAccess.GetInt(84),
                (FeatureCode)ResourceAccess.GetInt(107), (FeatureCode)ResourceAccess.GetInt(1), (FeatureCode)ResourceAccess.GetInt(105),
                (FeatureCode)ResourceAccess.GetInt(9), (FeatureCode)ResourceAccess.GetInt(110)
            }
        });
    }

    /// <summary>
    /// Overrides the empty base hook, so from this class down the result has a second entry keyed
    /// by GetInt(7); here that entry holds only GetInt(72).
    /// </summary>
    protected override void AddOptionalCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(7))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(72)
            }
        });
    }
}

internal class CoreCapabilityProviderV3 : CoreCapabilityProvider
{
    /// <summary>
    /// Restates the base's five core codes and appends GetInt(105) and GetInt(9); the optional hook
    /// stays the empty base one.
    /// </summary>
    protected override void AddCoreCapabilities(List<CapabilityEntry> capabilityBytes)
    {
        capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
        {
            Capabilities = new List<FeatureCode>()
            {
                (FeatureCode)ResourceAccess.GetInt(82), (FeatureCode)ResourceAccess.GetInt(83), (FeatureCode)ResourceAccess.GetInt(84),
                (FeatureCode)ResourceAccess.GetInt(107), (FeatureCode)ResourceAccess.GetInt(1), (FeatureCode)ResourceAccess.GetInt(105),
                (FeatureCode)ResourceAccess.GetInt(9)
            }
        });
    }
}
