/*
 * Overrides only the object step of PropertyProviderBase, adding one MultiValueEntry with five
 * index-to-ConfigurationItem pairs in place of the base's four-pair map. All other steps keep the
 * base behaviour.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal class ExtendedPropertyProvider : PropertyProviderBase
{
	protected override void AddObjectProperties(List<IPropertyEntry> propertyData)
	{
		var propertyByte = new MultiValueEntry(ResourceAccess.GetInt(43));

		propertyByte.IndexMap.Add(ResourceAccess.GetInt(2), (ConfigurationItem)ResourceAccess.GetInt(35));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(28));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(71));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(26));
		// This fifth pair is the one added beyond the base map, whose four pairs come first here
		// in the same order.
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(10), (ConfigurationItem)ResourceAccess.GetInt(27));
		propertyData.Add(propertyByte);
	}
}
