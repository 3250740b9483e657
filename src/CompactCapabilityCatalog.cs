/*
 * Keeps RevisedCapabilityCatalog's core and auxiliary capability entries and all its property
 * data, but replaces the extended and final capability entries. Revised's build skips the
 * supplementary step, so the list holds four entries, in core, extended, auxiliary, final order.
 */
using DataAccessLayer;
using DeviceModelLayer;
using DeviceModelLayerInterface;
using System.Collections.Generic;
using Utility;

internal class CompactCapabilityCatalog : RevisedCapabilityCatalog
{
	/// <summary>
	/// Keeps the GetInt(7) value of Revised's extended entry and differs only in the second code:
	/// GetInt(48) in place of GetInt(2).
	/// </summary>
	protected override void AddExtendedCapabilityBytes(List<CapabilityEntry> capabilityBytes)
	{
		capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(7))
		{
			Capabilities = new List<FeatureCode>
			{
				(FeatureCode)ResourceAccess.GetInt(85),
				(FeatureCode)ResourceAccess.GetInt(48),
				(FeatureCode)ResourceAccess.GetInt(11),
				(FeatureCode)ResourceAccess.GetInt(2),
				(FeatureCode)ResourceAccess.GetInt(47),
				(FeatureCode)ResourceAccess.GetInt(44),
				(FeatureCode)ResourceAccess.GetInt(50),
				(FeatureCode)ResourceAccess.GetInt(52)
			}
		});
	}

	/// <summary>
	/// Revised's three final codes come first, then three more, and the entry keeps the GetInt(4)
	/// value.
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
				(FeatureCode)ResourceAccess.GetInt(34)
			}
		});
	}
}
