/*
 * Overrides AddTrailingProperties from TrailingPropertySet to add one MultiValueEntry that maps
 * three looked-up indexes to ConfigurationItem values.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal class LatePropertyProvider : TrailingPropertySet
{
	protected override void AddTrailingProperties(List<IPropertyEntry> propertyData)
	{
		// The three keys are the same first three keys, in the same order, that every other map in
		// these providers starts with.
		var propertyByte = new MultiValueEntry(ResourceAccess.GetInt(86));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(2), (ConfigurationItem)ResourceAccess.GetInt(128));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(89));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(95));
		propertyData.Add(propertyByte);
	}
}
