/*
 * Replaces both build sequences of DefaultCapabilityCatalog and all its steps. Capability lists
 * drop the supplementary step, property lists gain a final step, and each list holds four entries.
 * Each property entry uses the same GetInt value as the capability entry of its group, so changing
 * one side's value means changing the other to keep them paired.
 */
using DataAccessLayer;
using DeviceModelLayer;
using DeviceModelLayerInterface;
using System.Collections.Generic;
using Utility;

internal class RevisedCapabilityCatalog : DefaultCapabilityCatalog
{
	/// <summary>
	/// Four steps, with the base supplementary step left out: core, extended, auxiliary, final.
	/// </summary>
	protected override List<CapabilityEntry> BuildCapabilityBytes()
	{
		List<CapabilityEntry> list = new List<CapabilityEntry>();
		AddCoreCapabilityBytes(list);
		AddExtendedCapabilityBytes(list);
		AddAuxiliaryCapabilityBytes(list);
		AddFinalCapabilityBytes(list);
		return list;
	}

	/// <summary>
	/// Adds a final step, which resolves to the List&lt;IPropertyEntry&gt; overload declared below.
	/// </summary>
	protected override List<IPropertyEntry> BuildPropertyData()
	{
		List<IPropertyEntry> list = new List<IPropertyEntry>();
		AddCoreCapabilityBytes(list);
		AddExtendedCapabilityBytes(list);
		AddAuxiliaryCapabilityBytes(list);
		AddFinalCapabilityBytes(list);
		return list;
	}

	/// <summary>
	/// Keeps the GetInt(10) value, but the first, sixth and seventh codes differ from the base core
	/// list.
	/// </summary>
	protected override void AddCoreCapabilityBytes(List<CapabilityEntry> capabilityBytes)
	{
		//Create capability with the specific supported action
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
	/// Moved from GetInt(29) to GetInt(7), matching the extended property entry below.
	/// </summary>
	protected override void AddExtendedCapabilityBytes(List<CapabilityEntry> capabilityBytes)
	{
		//Create capability with the specific supported action
		capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(7))
		{
			Capabilities = new List<FeatureCode>
			{
				(FeatureCode)ResourceAccess.GetInt(85),
				(FeatureCode)ResourceAccess.GetInt(2),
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
	/// Moved from GetInt(85) to GetInt(29). It follows the base auxiliary codes except the sixth,
	/// which is GetInt(2) in place of GetInt(27).
	/// </summary>
	protected override void AddAuxiliaryCapabilityBytes(List<CapabilityEntry> capabilityBytes)
	{
		//Create capability with the specific supported action
		capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(29))
		{
			Capabilities = new List<FeatureCode>
			{
				(FeatureCode)ResourceAccess.GetInt(33),
				(FeatureCode)ResourceAccess.GetInt(35),
				(FeatureCode)ResourceAccess.GetInt(28),
				(FeatureCode)ResourceAccess.GetInt(71),
				(FeatureCode)ResourceAccess.GetInt(26),
				(FeatureCode)ResourceAccess.GetInt(2),
				(FeatureCode)ResourceAccess.GetInt(30),
				(FeatureCode)ResourceAccess.GetInt(53)
			}
		});
	}

	/// <summary>
	/// Holds only three codes. CompactCapabilityCatalog and PatchedCapabilityCatalog lengthen this
	/// list.
	/// </summary>
	protected override void AddFinalCapabilityBytes(List<CapabilityEntry> capabilityBytes)
	{
		capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(4))
		{
			Capabilities = new List<FeatureCode>
			{
				(FeatureCode)ResourceAccess.GetInt(99),
				(FeatureCode)ResourceAccess.GetInt(51),
				(FeatureCode)ResourceAccess.GetInt(27)
			}
		});
	}

	/// <summary>
	/// Same single pair as the base core property entry.
	/// </summary>
	protected override void AddCoreCapabilityBytes(List<IPropertyEntry> propertyData)
	{
		MultiValueEntry entry = new MultiValueEntry(ResourceAccess.GetInt(10));
		entry.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(14));
		propertyData.Add(entry);
	}

	/// <summary>
	/// The base chain of five pairs is unchanged, and only the entry's value moves to GetInt(7).
	/// </summary>
	protected override void AddExtendedCapabilityBytes(List<IPropertyEntry> propertyData)
	{
		MultiValueEntry entry = new MultiValueEntry(ResourceAccess.GetInt(7));
		entry.IndexMap.Add(ResourceAccess.GetInt(2), (ConfigurationItem)ResourceAccess.GetInt(10));
		entry.IndexMap.Add(ResourceAccess.GetInt(10), (ConfigurationItem)ResourceAccess.GetInt(7));
		entry.IndexMap.Add(ResourceAccess.GetInt(7), (ConfigurationItem)ResourceAccess.GetInt(29));
		entry.IndexMap.Add(ResourceAccess.GetInt(29), (ConfigurationItem)ResourceAccess.GetInt(4));
		entry.IndexMap.Add(ResourceAccess.GetInt(4), (ConfigurationItem)ResourceAccess.GetInt(6));
		propertyData.Add(entry);
	}

	/// <summary>
	/// Same two pairs as the base auxiliary entry, now under GetInt(29).
	/// </summary>
	protected override void AddAuxiliaryCapabilityBytes(List<IPropertyEntry> propertyData)
	{
		MultiValueEntry entry = new MultiValueEntry(ResourceAccess.GetInt(29));
		entry.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(5));
		entry.IndexMap.Add(ResourceAccess.GetInt(29), (ConfigurationItem)ResourceAccess.GetInt(0));
		propertyData.Add(entry);
	}

	/// <summary>
	/// Declared virtual, not override, because the base has no final step for property lists. This
	/// class's BuildPropertyData is its only caller.
	/// </summary>
	protected virtual void AddFinalCapabilityBytes(List<IPropertyEntry> propertyData)
	{
		MultiValueEntry entry = new MultiValueEntry(ResourceAccess.GetInt(4));
		entry.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(43));
		propertyData.Add(entry);
	}
}
