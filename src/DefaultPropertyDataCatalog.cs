/*
 * Adds nothing, so it yields PropertyDataCatalog's three entries unchanged.
 */
using DataAccessLayer;
using DeviceModelLayer;
using DeviceModelLayerInterface;
using Utility;

internal class DefaultPropertyDataCatalog : PropertyDataCatalog
{
}
