/*
 * Maps a version to a capability provider by its offset from ResourceAccess.GetInt(5) and returns
 * the items of a new provider instance.
 */
using System.Collections.Generic;

internal static class ExtendedSchemaFactory {
    internal static List<CapabilityEntry> CreateExtendedItems(int version) {
        switch(version - ResourceAccess.GetInt(5)) {
            case 0:
                return new CoreCapabilityProvider().GetItems();
            case 1:
                return new CoreCapabilityProviderV3().GetItems();
            case 2:
                return new CoreCapabilityProviderV2().GetItems();
            case 3:
                return new OptionalCapabilityProvider().GetItems();
            case 4:
            // Negative offsets and offsets above four also land here, so unknown versions get
            // OptionalCapabilityProviderV2.
            default:
                return new OptionalCapabilityProviderV2().GetItems();
        }
	}
}
