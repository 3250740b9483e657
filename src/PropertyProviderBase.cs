/*
 * Builds a property entry list through fixed steps. GetEntries calls BuildProperties, which
 * creates a fresh list and passes it through seven protected steps in order. Only the default and
 * object steps add entries here, and the other five are empty hooks for subclasses. Every step
 * appends to the same list, so the order of entries follows the order of calls.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal class PropertyProviderBase : IEntrySource
{
	public List<IPropertyEntry> GetEntries()
	{
		return BuildProperties();
	}

	/// <summary>
	/// The whole method is virtual, so a subclass could skip or reorder steps. None of the classes
	/// shown does this, and each overrides single steps instead.
	/// </summary>
	protected virtual List<IPropertyEntry> BuildProperties()
	{
		var additionalData = new List<IPropertyEntry>();

		// Defaults go first. With no overrides the list holds the three default entries and then
		// one four-pair object map, four entries in all.
		AddDefaultProperties(additionalData);
		AddObjectProperties(additionalData);
		AddHeaderProperties(additionalData);
		AddFooterProperties(additionalData);
		AddTrailerProperties(additionalData);
		AddSummaryProperties(additionalData);
		AddBulkProperties(additionalData);
		return additionalData;
	}

	/// <summary>
	/// No class shown overrides this step, so these three entries begin every list built by this
	/// chain.
	/// </summary>
	protected virtual void AddDefaultProperties(List<IPropertyEntry> propertyData)
	{
		propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(15), ResourceAccess.GetInt(10), ResourceAccess.GetInt(5)));

		propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(11), ResourceAccess.GetInt(7), ResourceAccess.GetInt(0)));

		propertyData.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(12), ResourceAccess.GetInt(4), ResourceAccess.GetInt(0)));
	}

	protected virtual void AddObjectProperties(List<IPropertyEntry> propertyData)
	{
		var propertyByte = new MultiValueEntry(ResourceAccess.GetInt(43));

		propertyByte.IndexMap.Add(ResourceAccess.GetInt(2), (ConfigurationItem)ResourceAccess.GetInt(35));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(5), (ConfigurationItem)ResourceAccess.GetInt(28));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(0), (ConfigurationItem)ResourceAccess.GetInt(71));
		propertyByte.IndexMap.Add(ResourceAccess.GetInt(14), (ConfigurationItem)ResourceAccess.GetInt(26));
		propertyData.Add(propertyByte);
	}

	/// <summary>
	/// This hook and the four below it add nothing, so a class that overrides none of them gets
	/// only the default and object entries.
	/// </summary>
	protected virtual void AddHeaderProperties(List<IPropertyEntry> propertyData)
	{
	}

	protected virtual void AddFooterProperties(List<IPropertyEntry> propertyData)
	{
	}

	protected virtual void AddTrailerProperties(List<IPropertyEntry> propertyData)
	{
	}

	protected virtual void AddSummaryProperties(List<IPropertyEntry> propertyData)
	{
	}

	protected virtual void AddBulkProperties(List<IPropertyEntry> propertyData)
	{
	}
}
