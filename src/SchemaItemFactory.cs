/*
 * Returns the items of one of five capability providers, chosen by how far the version is from
 * ResourceAccess.GetInt(5).
 */
using System.Collections.Generic;

internal static class SchemaItemFactory {
    internal static List<CapabilityEntry> CreateSchemaItems(int version) {
        switch(version - ResourceAccess.GetInt(5)) {
            case 0:
                return new CapabilityProviderBase().GetItems();
            case 1:
                return new CapabilityProviderV2().GetItems();
            case 2:
                return new CapabilityProviderV3().GetItems();
            case 3:
                return new CapabilityProviderV4().GetItems();
            case 4:
            // Offsets below 0 or above 4 also fall here, so out-of-range versions get
            // CapabilityProviderV5 items.
            default:
                return new CapabilityProviderV5().GetItems();
        }
    }
}
