/*
 * Changes two steps of DetailedPropertyProvider: the header step adds a six-pair map instead of
 * the two-pair detail header, and the footer step, empty in every class above, adds a single
 * PropertyEntry. The object, summary, trailer and bulk entries are inherited unchanged.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal class PagedPropertyProvider : DetailedPropertyProvider
{
	protected override void AddHeaderProperties(List<IPropertyEntry> propertyData)
	{
		SetPropertyData(propertyData);
	}

	private void SetPropertyData(List<IPropertyEntry> propertyData)
	{
		// The first two pairs match DetailedPropertyProvider's header map, and four more pairs
		// follow.
		var propertyByte = new MultiValueEntry(ResourceAccess.GetInt(86));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(2), (ConfigurationItem)ResourceAccess.GetInt(49));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(54));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(55));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(70));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(10), (ConfigurationItem)ResourceAccess.GetInt(31));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(7), (ConfigurationItem)ResourceAccess.GetInt(41));

		propertyData.Add(propertyByte);
	}

	protected override void AddFooterProperties(List<IPropertyEntry> propertyData)
	{
		// This is the only class shown that fills the footer step, so this entry lands between the
		// header map and the trailer entry.
		var digit = new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(42), ResourceAccess.GetInt(33), ResourceAccess.GetInt(5));
		propertyData.Add(digit);
	}
}
