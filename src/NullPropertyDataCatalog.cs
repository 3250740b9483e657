/*
 * A property catalog that yields null in place of entries.
 */
using DataAccessLayer;
using DeviceModelLayer;
using DeviceModelLayerInterface;
using System.Collections.Generic;
using Utility;

internal class NullPropertyDataCatalog : DefaultPropertyDataCatalog
{
    /// <summary>
    /// Skips FillPropertyData entirely, and GetEntries passes this null straight to callers.
    /// </summary>
    protected override List<IPropertyEntry> BuildPropertyData()
    {
        return null;
    }
}
