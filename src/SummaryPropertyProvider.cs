/*
 * Extends FullPropertyProvider by replacing its summary map with a four-pair map and by filling
 * the bulk step, the last one BuildProperties calls, with six PropertyEntry items. The default,
 * object and trailer entries come from the classes above it.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal class SummaryPropertyProvider : FullPropertyProvider
{
	protected override void AddSummaryProperties(List<IPropertyEntry> propertyData)
	{
		// This replaces FullPropertyProvider's three-pair summary map rather than extending it.
		// The first three pairs are the same and a fourth is added.
		var propertyByte = new MultiValueEntry(ResourceAccess.GetInt(15));

		propertyByte.IndexMap.Add(ResourceAccess.GetInt(2), (ConfigurationItem)ResourceAccess.GetInt(53));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(48));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(36));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(37));
		propertyData.Add(propertyByte);
	}

	protected override void AddBulkProperties(List<IPropertyEntry> propertyData)
	{
		// DetailedPropertyProvider and the classes below it do not override the bulk step, so
		// these six entries also end the lists from CompactPropertyProvider,
		// DetailedPropertyProvider and PagedPropertyProvider, in order from first to sixth.
		var first = new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(47), ResourceAccess.GetInt(11), ResourceAccess.GetInt(5));
		propertyData.Add(first);

		var second = new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(44), ResourceAccess.GetInt(12), ResourceAccess.GetInt(5));
		propertyData.Add(second);

		var third = new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(50), ResourceAccess.GetInt(47), ResourceAccess.GetInt(5));
		propertyData.Add(third);

		var fourth = new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(52), ResourceAccess.GetInt(44), ResourceAccess.GetInt(5));
		propertyData.Add(fourth);

		var fifth = new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(86), ResourceAccess.GetInt(50), ResourceAccess.GetInt(5));
		propertyData.Add(fifth);

		var sixth = new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(33), ResourceAccess.GetInt(52), ResourceAccess.GetInt(5));
		propertyData.Add(sixth);
	}
}
