/*
 * Returns a separate list of three PropertyEntry items built from looked-up values, apart from the
 * PropertyProviderBase chain. Each GetEntries call creates a new list, so a caller that changes it
 * does not affect later calls.
 */
using System.Collections.Generic;

// ReSharper disable once CheckNamespace
internal class InitialPropertyProvider : IEntrySource
{
	public List<IPropertyEntry> GetEntries()
	{
		return CollectProperties();
	}

	protected List<IPropertyEntry> CollectProperties()
	{
		var capabilityBytes = new List<IPropertyEntry>();

		AddInitialProperties(capabilityBytes);
		return capabilityBytes;
	}

	/// <summary>
	/// This method is virtual, so a subclass can replace or extend the three entries, and
	/// CollectProperties adds nothing else.
	/// </summary>
	protected virtual void AddInitialProperties(List<IPropertyEntry> propertyBytes)
	{
		propertyBytes.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(165), ResourceAccess.GetInt(10), ResourceAccess.GetInt(0)));
		propertyBytes.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(166), ResourceAccess.GetInt(29), ResourceAccess.GetInt(0)));
		propertyBytes.Add(new PropertyEntry((ConfigurationItem)ResourceAccess.GetInt(167), ResourceAccess.GetInt(6), ResourceAccess.GetInt(5)));
	}
}
