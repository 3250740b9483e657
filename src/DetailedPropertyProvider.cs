/*
 * Changes three steps of the inherited build: the object step delegates to AddDetailProperties,
 * the header step to AddDetailHeaderProperties, and the summary step builds its own six-pair
 * MultiValueEntry. PropertyProviderBase.BuildProperties calls the steps in a fixed order, so the
 * list still runs default, object, header, footer, trailer, summary and bulk. The trailer and bulk
 * entries are inherited from FullPropertyProvider and SummaryPropertyProvider.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal class DetailedPropertyProvider : CompactPropertyProvider
{
	protected override void AddObjectProperties(List<IPropertyEntry> propertyData)
	{
		// This does not call base.AddObjectProperties, so CompactPropertyProvider's seven-pair map
		// is left out and only the eight-pair map is added.
		AddDetailProperties(propertyData);
	}

	protected override void AddHeaderProperties(List<IPropertyEntry> propertyData)
	{
		AddDetailHeaderProperties(propertyData);
	}

	/// <summary>
	/// Replaces SummaryPropertyProvider's four-pair summary map with a six-pair one. The first four
	/// pairs are the same, and because the base is not called, exactly one summary entry is added.
	/// </summary>
	protected override void AddSummaryProperties(List<IPropertyEntry> propertyData)
	{
		var propertyByte = new MultiValueEntry(ResourceAccess.GetInt(15));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(2), (ConfigurationItem)ResourceAccess.GetInt(53));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(48));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(36));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(37));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(10), (ConfigurationItem)ResourceAccess.GetInt(39));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(7), (ConfigurationItem)ResourceAccess.GetInt(38));
		propertyData.Add(propertyByte);
	}

	/// <summary>
	/// This method is protected and PagedPropertyProvider does not override AddObjectProperties, so
	/// PagedPropertyProvider still gets its object entry from here.
	/// </summary>
	protected void AddDetailProperties(List<IPropertyEntry> propertyData)
	{
		var propertyByte = new MultiValueEntry(ResourceAccess.GetInt(43));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(2), (ConfigurationItem)ResourceAccess.GetInt(35));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(28));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(71));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(26));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(10), (ConfigurationItem)ResourceAccess.GetInt(27));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(7), (ConfigurationItem)ResourceAccess.GetInt(51));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(29), (ConfigurationItem)ResourceAccess.GetInt(34));
		// This eighth pair is the only difference from CompactPropertyProvider's object map.
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(4), (ConfigurationItem)ResourceAccess.GetInt(32));
		propertyData.Add(propertyByte);
	}

	/// <summary>
	/// This method is private, so a subclass that overrides AddHeaderProperties, as
	/// PagedPropertyProvider does, must build its own header map.
	/// </summary>
	private void AddDetailHeaderProperties(List<IPropertyEntry> propertyData)
	{
		var propertyByte = new MultiValueEntry(ResourceAccess.GetInt(86));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(2), (ConfigurationItem)ResourceAccess.GetInt(49));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(54));
		propertyData.Add(propertyByte);
	}
}
