/*
 * Adds nothing, so GetEntries still returns null from NullPropertyDataCatalog.
 */
using DataAccessLayer;
using DeviceModelLayer;
using DeviceModelLayerInterface;

internal class SubstitutePropertyDataCatalog : NullPropertyDataCatalog
{
}
