/*
 * Holds the per-bank property entries chosen by LayoutBuilder.FilterBanksForNode.
 */
namespace CapabilitiesModule {
    using System.Collections.Generic;
    internal class MemoryBankLayout {
        internal Dictionary<MemoryBankId, List<IPropertyEntry>> Banks { get; set; }
    }
}
