/*
 * Chooses one of four providers by the version's offset from ResourceAccess.GetInt(5) and returns
 * that provider's items.
 */
using System.Collections.Generic;

internal static class LegacySchemaFactory {
    internal static List<CapabilityEntry> CreateLegacySchemaItems(int version) {
        switch(version - ResourceAccess.GetInt(5)) {
            case 0:
                return new EmptyCapabilityProvider().GetItems();
            case 1:
                // For example, a version equal to that base plus 1 selects NullCapabilityBase.
                return new NullCapabilityBase().GetItems();
            case 2:
                return new NullCapabilityProvider().GetItems();
            case 3:
            // Any offset outside 0 to 2 lands here.
            default:
                return new ExtendedCapabilityProvider().GetItems();
        }
    }
}
