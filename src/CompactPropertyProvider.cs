/*
 * Overrides only the object step of the inherited build, replacing it with one MultiValueEntry
 * whose IndexMap pairs seven looked-up indexes with ConfigurationItem values. Every other step
 * comes from SummaryPropertyProvider and the classes above it.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal class CompactPropertyProvider : SummaryPropertyProvider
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
		// This seventh pair is what separates this map from the five-pair map in
		// ExtendedPropertyProvider and the six-pair map in FullPropertyProvider.
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(29), (ConfigurationItem)ResourceAccess.GetInt(34));

		propertyData.Add(propertyByte);
	}
}
