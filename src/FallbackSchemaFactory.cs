using System.Collections.Generic;

internal static class FallbackSchemaFactory {
    /// <summary>
    /// The version is not read, so every call returns FallbackCapabilityProvider items.
    /// </summary>
    internal static List<CapabilityEntry> CreateFallbackItems(int version) {
        return new FallbackCapabilityProvider().GetItems();
    }
}
