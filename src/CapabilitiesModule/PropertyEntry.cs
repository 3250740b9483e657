/*
 * An entry for a single configuration item, with its address and length passed through to the base
 * entry.
 */
namespace CapabilitiesModule {
    internal class PropertyEntry : IPropertyEntry {
        #region Constructors
        internal PropertyEntry(ConfigurationItem property, int address, int length) : base(address, length) {
            this.Property = property;
        }
        #endregion
        #region Properties
        internal ConfigurationItem Property { get; private set; }
        #endregion
    }
}
