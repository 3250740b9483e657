/*
 * Sits at the end of the Revised, Compact, Patched chain and builds with
 * RevisedCapabilityCatalog's four-step sequences. It overrides all four capability steps and the
 * extended property step, and keeps Revised's core, auxiliary and final property entries.
 * LegacyCapabilityCatalog derives from it and changes only the core entry.
 */
using System.Collections.Generic;

internal class FullCapabilityCatalog : PatchedCapabilityCatalog
{
	/// <summary>
	/// Holds the same codes as RevisedCapabilityCatalog's core entry, so the output does not
	/// change.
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
				(FeatureCode)ResourceAccess.GetInt(2),
				(FeatureCode)ResourceAccess.GetInt(2),
				(FeatureCode)ResourceAccess.GetInt(43)
			}
		});
	}

	/// <summary>
	/// Matches Compact's extended entry except for the fourth code, which is GetInt(49) in place of
	/// GetInt(2).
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
				(FeatureCode)ResourceAccess.GetInt(49),
				(FeatureCode)ResourceAccess.GetInt(47),
				(FeatureCode)ResourceAccess.GetInt(44),
				(FeatureCode)ResourceAccess.GetInt(50),
				(FeatureCode)ResourceAccess.GetInt(52)
			}
		});
	}

	/// <summary>
	/// Revised's auxiliary entry with the sixth code changed from GetInt(2) to GetInt(38). It is
	/// still keyed GetInt(29), like its property entry.
	/// </summary>
	protected override void AddAuxiliaryCapabilityBytes(List<CapabilityEntry> capabilityBytes)
	{
		capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(29))
		{
			Capabilities = new List<FeatureCode>
			{
				(FeatureCode)ResourceAccess.GetInt(33),
				(FeatureCode)ResourceAccess.GetInt(35),
				(FeatureCode)ResourceAccess.GetInt(28),
				(FeatureCode)ResourceAccess.GetInt(71),
				(FeatureCode)ResourceAccess.GetInt(26),
				(FeatureCode)ResourceAccess.GetInt(38),
				(FeatureCode)ResourceAccess.GetInt(30),
				(FeatureCode)ResourceAccess.GetInt(53)
			}
		});
	}

	/// <summary>
	/// Patched's seven final codes, plus GetInt(39) as an eighth. The inherited final property
	/// entry keeps the same GetInt(4) value.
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
				(FeatureCode)ResourceAccess.GetInt(32),
				(FeatureCode)ResourceAccess.GetInt(39)
			}
		});
	}

	/// <summary>
	/// Revised's five chained pairs with an extra pair inserted second, from GetInt(14) to
	/// GetInt(85). The other five pairs keep their order.
	/// </summary>
	protected override void AddExtendedCapabilityBytes(List<IPropertyEntry> propertyData)
	{
		MultiValueEntry entry = new MultiValueEntry(ResourceAccess.GetInt(7));
		entry.IndexMap.Add(ResourceAccess.GetInt(2), (ConfigurationItem)ResourceAccess.GetInt(10));
		entry.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(85));
		entry.IndexMap.Add(ResourceAccess.GetInt(10), (ConfigurationItem)ResourceAccess.GetInt(7));
		entry.IndexMap.Add(ResourceAccess.GetInt(7), (ConfigurationItem)ResourceAccess.GetInt(29));
		entry.IndexMap.Add(ResourceAccess.GetInt(29), (ConfigurationItem)ResourceAccess.GetInt(4));
		entry.IndexMap.Add(ResourceAccess.GetInt(4), (ConfigurationItem)ResourceAccess.GetInt(6));
		propertyData.Add(entry);
	}
}
