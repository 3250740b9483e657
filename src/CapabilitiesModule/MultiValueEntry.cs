/*
 * An entry at one address whose index map links integer indexes to configuration items. The
 * constructor fixes its length at 32.
 */
namespace CapabilitiesModule {
    using System.Collections.Generic;
    internal class MultiValueEntry : IPropertyEntry {
        #region Private Fields
        private readonly Dictionary<int, ConfigurationItem> _indexMap = new Dictionary<int, ConfigurationItem>();
        #endregion
        #region Constructors
        internal MultiValueEntry(int address) : base(address, 32) {
        }
        #endregion
        #region Properties
        internal Dictionary<int, ConfigurationItem> IndexMap => this._indexMap;
        #endregion
    }
}
