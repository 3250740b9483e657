/*
 * Builds, on each GetItems call, a fresh list of two capability entries: first the one from
 * AddCapabilityEntries, then the one from DefaultData. Each entry's key and its feature codes come
 * from ResourceAccess.GetInt lookups, with the codes cast to FeatureCode.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal class CapabilityProvider : IItemProvider
{
	public List<CapabilityEntry> GetItems()
	{
		return CollectCapabilities();
	}

	protected List<CapabilityEntry> CollectCapabilities()
	{
		var propertyBytes = new List<CapabilityEntry>();

		AddCapabilityEntries(propertyBytes);
		// DefaultData runs second, so its entry always comes after the capability entry, at index
		// 1.
		DefaultData(propertyBytes);
		return propertyBytes;
	}

	protected void AddCapabilityEntries(List<CapabilityEntry> capabilityBytes)
	{
		capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(29))
		{
			Capabilities =
				new List<FeatureCode>
				{
					(FeatureCode)ResourceAccess.GetInt(55),
					(FeatureCode)ResourceAccess.GetInt(70),
					(FeatureCode)ResourceAccess.GetInt(31),
					(FeatureCode)ResourceAccess.GetInt(41),
					(FeatureCode)ResourceAccess.GetInt(42)
				}
		});
	}

	protected void DefaultData(List<CapabilityEntry> capabilityBytes)
	{
		// The same lookup is repeated four times in a row, and a List keeps every copy, so this
		// entry holds six codes.
		capabilityBytes.Add(new CapabilityEntry(ResourceAccess.GetInt(4))
		{
			Capabilities =
				new List<FeatureCode>
				{
					(FeatureCode)ResourceAccess.GetInt(5),
					(FeatureCode)ResourceAccess.GetInt(2),
					(FeatureCode)ResourceAccess.GetInt(2),
					(FeatureCode)ResourceAccess.GetInt(2),
					(FeatureCode)ResourceAccess.GetInt(2),
					(FeatureCode)ResourceAccess.GetInt(4)
				}
		});
	}
}
