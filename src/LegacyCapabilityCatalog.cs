/*
 * Same as FullCapabilityCatalog except for the core capability entry. All property data and the
 * other entries are inherited.
 */
using System.Collections.Generic;

internal class LegacyCapabilityCatalog : FullCapabilityCatalog
{
	/// <summary>
	/// Differs from Full's core list only in the sixth code, which is GetInt(54) in place of
	/// GetInt(2).
	/// </summary>
	protected override void AddCoreCapabilityBytes(List<CapabilityEntry> capabilityBytes)
	{
		capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(10))
		{
			Capabilities = new List<FeatureCode>
			{
				(FeatureCode)ResourceAccess.GetInt(0),
				(FeatureCode)ResourceAccess.GetInt(14),
				(FeatureCode)ResourceAccess.GetInt(10),
				(FeatureCode)ResourceAccess.GetInt(7),
				(FeatureCode)ResourceAccess.GetInt(29),
				(FeatureCode)ResourceAccess.GetInt(54),
				(FeatureCode)ResourceAccess.GetInt(2),
				(FeatureCode)ResourceAccess.GetInt(43)
			}
		});
	}
}
