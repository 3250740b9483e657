/*
 * Abstract base for a memory-bank entry that keeps the start address and length its derived
 * entries pass in.
 */
namespace CapabilitiesModule {
    internal abstract class IPropertyEntry {
        #region Constructors
        protected IPropertyEntry(int address, int length) {
            this.Address = address;
            this.Length = length;
        }
        #endregion
        #region Properties
        internal int Address { get; private set; }
        internal int Length { get; private set; }
        #endregion
    }
}
