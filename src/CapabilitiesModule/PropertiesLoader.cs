/*
 * Reads a node's properties through a NodePropertyReader, applies them to a DeviceProperties
 * object and then raises ReadCompleted. The constructor only prepares the reader, giving it a copy
 * of the bank versions. Reading begins when SetDeviceProperties is called: it stores the target,
 * subscribes to the reader's completion event and starts the read. On completion the handler
 * unsubscribes, decodes the read properties into the stored target using the chosen mode, and
 * notifies listeners.
 */
namespace CapabilitiesModule {
    using System;
    using System.Collections.Generic;
    using DeviceLayerInterface;
    using NetworkLayout;
    using Utility.Types;
    internal class PropertiesLoader {
        #region Private Fields
        private readonly NodePropertyReader _propertiesReader;
        private readonly CapabilitiesMode _mode;
        private DeviceProperties _deviceProperties;
        #endregion
        #region Public Events
        internal event EventHandler<EventArgs> ReadCompleted;
        #endregion
        #region Constructors
        internal PropertiesLoader(NetworkNode node, CommLayer.ICommunicationManager commManager, Dictionary<MemoryBankId, int> memoryBankVersions, CancellationToken cancellationToken, CapabilitiesMode mode = CapabilitiesMode.Default, List<ConfigurationItem> propertiesToFilter = null) {
            this._mode = mode;
            this._propertiesReader = new NodePropertyReader(node, commManager, CopyMemoryBanks(memoryBankVersions), cancellationToken, propertiesToFilter);
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// The target is stored before the read starts because the completion handler writes into
        /// it.
        /// </summary>
        internal void SetDeviceProperties(DeviceLayerInterface.DeviceProperties deviceProperties) {
            this._deviceProperties = deviceProperties;
            this._propertiesReader.PropertiesReadCompleted += this.OnPropertiesReadCompleted;
            this._propertiesReader.ReadProperties();
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Copies the entries one by one so the reader gets its own dictionary rather than the
        /// caller's.
        /// </summary>
        private static Dictionary<MemoryBankId, int> CopyMemoryBanks(Dictionary<MemoryBankId, int> memoryBankVersions) {
            Dictionary<MemoryBankId, int> dictionary = new();
            foreach(KeyValuePair<MemoryBankId, int> current in memoryBankVersions) {
                dictionary.Add(current.Key, current.Value);
            }
            return dictionary;
        }
        private void OnPropertiesReadCompleted(object sender, EventArgs eventArgs) {
            this._propertiesReader.PropertiesReadCompleted -= this.OnPropertiesReadCompleted;
            PropertyDecoder.ApplyProperties(this._propertiesReader.Properties, this._deviceProperties, this._mode);
            this.OnReadCompleted();
        }
        private void OnReadCompleted() {
            // The delegate is copied to a local before the null check, so an unsubscribe on
            // another thread cannot make it null between the check and the call.
            EventHandler<EventArgs> eventHandler = this.ReadCompleted;
            if(eventHandler is null) {
                return;
            }
            eventHandler(this, new EventArgs());
        }
        #endregion
    }
}
