/*
 * Compact catalog with only the final capability entry replaced, so every other step and the
 * property data are inherited.
 */
using System.Collections.Generic;

internal class PatchedCapabilityCatalog : CompactCapabilityCatalog
{
	/// <summary>
	/// Compact's six final codes, plus GetInt(32) as a seventh.
	/// </summary>
	protected override void AddFinalCapabilityBytes(List<CapabilityEntry> capabilityBytes)
	{
		capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(4))
		{
			Capabilities = new List<FeatureCode>
			{
				(FeatureCode)ResourceAccess.GetInt(99),
				(FeatureCode)ResourceAccess.GetInt(51),
				(FeatureCode)ResourceAccess.GetInt(27),
				(FeatureCode)ResourceAccess.GetInt(36),
				(FeatureCode)ResourceAccess.GetInt(37),
				(FeatureCode)ResourceAccess.GetInt(34),
				(FeatureCode)ResourceAccess.GetInt(32)
			}
		});
	}
}
