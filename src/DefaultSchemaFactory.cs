using System.Collections.Generic;

internal static class DefaultSchemaFactory {
    /// <summary>
    /// This uses the same offset mapping as CreateDefaultEntries. Keep both switches aligned so
    /// items and entries come from one provider.
    /// </summary>
    internal static List<CapabilityEntry> CreateDefaultItems(int version) {
        switch(version - ResourceAccess.GetInt(5)) {
            case 0:
                return new TrailingPropertyProvider().GetItems();
            case 1:
                return new TrailingPropertySet().GetItems();
            case 2:
            // Offsets other than 0 or 1, negative included, fall here.
            default:
                return new LatePropertyProvider().GetItems();
        }
    }
    
    internal static List<IPropertyEntry> CreateDefaultEntries(int version) {
        switch(version - ResourceAccess.GetInt(5)) {
            case 0:
                return new TrailingPropertyProvider().GetEntries();
            case 1:
                return new TrailingPropertySet().GetEntries();
            case 2:
            default:
                return new LatePropertyProvider().GetEntries();
        }
    }
}
