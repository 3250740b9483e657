/*
 * Builds a table of property entries per memory bank from bank version numbers. It then narrows
 * that table for a given network node, first to the banks that support the node's device types and
 * protocol, and optionally to a requested set of configuration items. The constructor fills the
 * table once. Each FilterBanksForNode call reads the table without changing it and returns a new
 * MemoryBankLayout. Without a filter list, the returned dictionary is new but holds the same entry
 * lists as the table, so changing those lists changes later results.
 */
namespace CapabilitiesModule {
    using System.Collections.Generic;
    using System.Linq;
    using NetworkLayout;
    internal class LayoutBuilder {
        #region Private Fields
        private readonly Dictionary<MemoryBankId, List<IPropertyEntry>> _memoryBanksWithProperties = new Dictionary<MemoryBankId, List<IPropertyEntry>>();
        #endregion
        /// <summary>
        /// A bank whose version yields null from the factory is left out, so no node can ever match
        /// it later.
        /// </summary>
        internal LayoutBuilder(Dictionary<MemoryBankId, int> propertyMemoryBankVersions) {
            foreach(KeyValuePair<MemoryBankId, int> current in propertyMemoryBankVersions) {
                List<IPropertyEntry> memoryBank = VersionedEntryFactory.CreatePropertyEntries(current.Key, current.Value);
                if(memoryBank != null) {
                    this._memoryBanksWithProperties.Add(current.Key, memoryBank);
                }
            }
        }
        internal MemoryBankLayout FilterBanksForNode(NetworkNode node, List<ConfigurationItem> propertiesToFilter = null) {
            DeviceNode deviceNode = node as DeviceNode;
            DeviceProtocols protocol = DeviceTypeMapper.MapProtocolType(node.Type);
            // A node that is not a DeviceNode is matched as having only FixtureFeatures.None. For
            // a DeviceNode, that default is cleared and the list is rebuilt from each of its
            // device types.
            List<FixtureFeatures> deviceTypes = new List<FixtureFeatures> { FixtureFeatures.None };
            if(deviceNode is not null) {
                deviceTypes.Clear();
                foreach(NetworkLayout.DeviceType current in deviceNode.DeviceType) {
                    deviceTypes.Add(DeviceTypeMapper.MapDeviceType(current));
                }
            }
            var returnValue = new MemoryBankLayout();
            // A bank is kept only if it supports both the node's device types and its protocol.
            var dictionary = (from x in this._memoryBanksWithProperties
                where x.Key.SupportsDeviceTypes(deviceTypes) && x.Key.SupportsProtocol(protocol)
                select x).ToDictionary(x => x.Key, x => x.Value);
            if(propertiesToFilter is not null) {
                var filteredBanks = new Dictionary<MemoryBankId, List<IPropertyEntry>>();
                foreach(KeyValuePair<MemoryBankId, List<IPropertyEntry>> bank in dictionary) {
                    bool hasEntries = false;
                    List<IPropertyEntry> entries = new List<IPropertyEntry>();
                    foreach(IPropertyEntry entry in bank.Value) {
                        // A multi-value entry is rebuilt at the same address with only the indexes
                        // whose item is in the filter list. For example, with indexes 0 and 3 and
                        // only index 3's item requested, the copy holds index 3 alone. An entry
                        // with no requested index is dropped.
                        MultiValueEntry multiValueEntry = entry as MultiValueEntry;
                        if(multiValueEntry is not null) {
                            bool hasIndexes = false;
                            MultiValueEntry filteredMultiValueEntry = new MultiValueEntry(multiValueEntry.Address);
                            foreach(KeyValuePair<int, ConfigurationItem> indexEntry in multiValueEntry.IndexMap) {
                                if(propertiesToFilter.Contains(indexEntry.Value)) {
                                    filteredMultiValueEntry.IndexMap.Add(indexEntry.Key, indexEntry.Value);
                                    hasEntries = true;
                                    hasIndexes = true;
                                }
                            }
                            if(hasIndexes) {
                                entries.Add(filteredMultiValueEntry);
                            }
                        }
                        PropertyEntry propertyEntry = entry as PropertyEntry;
                        // A single-item entry is copied whole if its item is requested and skipped
                        // otherwise.
                        if(propertyEntry is not null) {
                            if(propertiesToFilter.Contains(propertyEntry.Property)) {
                                PropertyEntry filteredPropertyEntry = new PropertyEntry(propertyEntry.Property, propertyEntry.Address, propertyEntry.Length);
                                hasEntries = true;
                                entries.Add(filteredPropertyEntry);
                            }
                        }
                    }
                    // A bank left with no entries is dropped, so an empty filter list yields an
                    // empty Banks dictionary.
                    if(hasEntries) {
                        filteredBanks.Add(bank.Key, entries);
                    }
                }
                dictionary = filteredBanks;
            }
            returnValue.Banks = dictionary;
            return returnValue;
        }
    }
}
