/*
 * Builds on ExtendedPropertyProvider by replacing three steps: the object step adds a six-pair
 * map, the trailer step adds one PropertyEntry, and the summary step adds a three-pair map. The
 * trailer and summary hooks, empty in PropertyProviderBase, first gain content here.
 * SummaryPropertyProvider later replaces this summary map instead of extending it.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal class FullPropertyProvider : ExtendedPropertyProvider
{
	protected override void AddObjectProperties(List<IPropertyEntry> propertyData)
	{
		var propertyByte = new MultiValueEntry(ResourceAccess.GetInt(43));

		propertyByte.IndexMap.Add(ResourceAccess.GetInt(2), (ConfigurationItem)ResourceAccess.GetInt(35));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(28));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(71));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(26));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(10), (ConfigurationItem)ResourceAccess.GetInt(27));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(7), (ConfigurationItem)ResourceAccess.GetInt(51));
		propertyData.Add(propertyByte);
	}

	protected override void AddTrailerProperties(List<IPropertyEntry> propertyData)
	{
		// This is the only trailer entry in the classes shown. No subclass overrides this step, so
		// it appears in the lists of SummaryPropertyProvider, CompactPropertyProvider,
		// DetailedPropertyProvider and PagedPropertyProvider.
		var digit = new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(30), ResourceAccess.GetInt(85), ResourceAccess.GetInt(5));
		propertyData.Add(digit);
	}

	protected override void AddSummaryProperties(List<IPropertyEntry> propertyData)
	{
		// SummaryPropertyProvider's override never calls this, so the three-pair map appears only
		// when this class itself is the provider.
		var propertyByte = new MultiValueEntry(ResourceAccess.GetInt(15));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(2), (ConfigurationItem)ResourceAccess.GetInt(53));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(48));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(36));
		propertyData.Add(propertyByte);
	}
}
