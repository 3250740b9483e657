/*
 * Reads a node's configuration properties through the communication manager, one data-container
 * word at a time, using a chain of callbacks. ReadProperties clears earlier results and queues one
 * PendingRead per word of each memory bank in the filtered layout, sorted by address within each
 * bank. It then calls ReadDataKey, and DataReadFinished stores each reply and calls ReadDataKey
 * again, so a new read starts only after the previous one finishes. A bank whose read fails is
 * recorded, and its remaining words are skipped. PropertiesReadCompleted fires when the queue runs
 * out or cancellation is detected.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CommLayer;
using System.Collections;
using System.Diagnostics.CodeAnalysis;
using CommLayerInterface;
using NetworkLayout;
using Utility.Types;

namespace CapabilitiesModule
{
	internal class NodePropertyReader
	{
		#region Members

		private readonly NetworkNode _node;
		private readonly ICommunicationManager _commManager;
		/// <summary>
		/// Filled with Dictionary.Add, so a ConfigurationItem that is produced twice during one run
		/// throws ArgumentException.
		/// </summary>
		private readonly Dictionary<ConfigurationItem, List<byte>> _properties;
		private readonly MemoryBankLayout _layout;
		private readonly Queue<PendingRead> _keysToRead;
		/// <summary>
		/// DC addresses that returned a non-Ready result. ReadDataKey checks this list before it
		/// issues each queued read.
		/// </summary>
		private readonly List<ushort> _nonRespondingMemoryBanks;
		private readonly CancellationToken _cancellationToken;
		#endregion

		#region Ctor

		internal NodePropertyReader(NetworkNode node, ICommunicationManager commManager, Dictionary<MemoryBankId, int> memoryBankVersions, CancellationToken cancellationToken, List<ConfigurationItem> propertiesToFilter = null)
		{
			_node = node;
			_commManager = commManager;
			_properties = new Dictionary<ConfigurationItem, List<byte>>();
			_keysToRead = new Queue<PendingRead>();
			_nonRespondingMemoryBanks = new List<ushort>();
			_cancellationToken = cancellationToken;

			// The layout is built once here and reused by every later call to ReadProperties.
			_layout = new LayoutBuilder(memoryBankVersions).FilterBanksForNode(node, propertiesToFilter);
		}
		#endregion

		#region Events

		internal event EventHandler<EventArgs> PropertiesReadCompleted;
		#endregion

		#region Properties

		internal Dictionary<ConfigurationItem, List<byte>> Properties
		{
			get { return _properties; }
		}
		#endregion

		#region Methods

		internal void ReadProperties()
		{
			//Check if there was some operation cancelled before, so clear the structures where the data is stored
			_properties.Clear();
			_keysToRead.Clear();
			_nonRespondingMemoryBanks.Clear();

			// Completion is still raised when the run is cancelled before any read, so listeners
			// are not left waiting.
			if (_cancellationToken.IsCancellationRequested)
			{
				OnPropertiesReadCompleted();
				return;
			}

			foreach (var kvp in _layout.Banks)
			{
				var key = kvp.Key;

				var dc = key.Address;

				var list = _layout.Banks[key].OrderBy(x => x.Address).ToList();

				foreach (var word in list)
				{
					// The word address is sent as a single byte.
					var message = new CommunicationMessage {Node = _node, DC = dc, Addr = (byte) word.Address};
					_keysToRead.Enqueue(new PendingRead(message, word.Length));
				}
			}

			ReadDataKey();

		}

		private void ReadDataKey()
		{
			//Check if there was some operation cancelled before
			while (ProcessCancellation())
			{
				if (!_keysToRead.Any())
				{
					OnPropertiesReadCompleted();
					return;
				}

				var key = _keysToRead.Dequeue();

				//If the reading of this DC was not successful then not read this key
				if (_nonRespondingMemoryBanks.Contains(key.DataKey.DC)) continue;

				var message = key.DataKey;
				var length = key.Length;
				// DataReadFinished is the callback, and it keeps the chain going.
				_commManager.DataContainerRead(message.Node, message.DC, message.Addr, (byte) length, DataReadFinished);
				return;
			}
		}

		private void DataReadFinished(CommunicationMessage message)
		{
			//Check if there was some operation cancelled before
			if (!ProcessCancellation())
			{
				return;
			}

			if (message.Result != Result.Ready) //Can only end up in this case if the  DC is not servicing the request
			{
				// Nothing is stored for this word, and the later words of this DC are skipped.
				_nonRespondingMemoryBanks.Add(message.DC);
			}
			else
			{
				// Single throws if no bank, or more than one bank, has the replied DC address.
				var structure = _layout.Banks.Where(x => x.Key.Address == message.DC).Select(x=>x.Value).Single();

				var propertyDefinition = structure.Find(x => x.Address == message.Addr);

				var memoryStructure = propertyDefinition as PropertyEntry;

				if (!(memoryStructure is null))
				{
					_properties.Add(memoryStructure.Property, message.Data.ToList());
				}
				else
				{
					var multiValueEntry = propertyDefinition as MultiValueEntry;

					if (multiValueEntry is null)
						throw new InvalidOperationException();

					// BitArray numbers bits from the least significant bit of the first byte. For
					// example, data {0x05} with IndexMap {0→A, 1→B, 2→C} gives A=[1], B=[0],
					// C=[1].
					var bits = new BitArray(message.Data);

					foreach (var codeBit in multiValueEntry.IndexMap)
					{
						var data = new List<byte>() { (byte)(bits[codeBit.Key] ? 1 : 0) };
						_properties.Add(codeBit.Value, data);
					}
				}
			}

			ReadDataKey();
		}

		private void OnPropertiesReadCompleted()
		{
			PropertiesReadCompleted?.Invoke(this, new EventArgs());
		}

		/// <summary>
		/// Returns false on cancellation after it raises completion and empties the queue, so the
		/// callers stop the chain.
		/// </summary>
		private bool ProcessCancellation()
		{
			if (_cancellationToken.IsCancellationRequested)
			{
				OnPropertiesReadCompleted();
				_keysToRead.Clear();
				return false;
			}
			return true;
		}
		#endregion

		#region Nested Classes

		/// <summary>
		/// Pairs the request message with the number of bytes to read for that word.
		/// </summary>
		private class PendingRead
		{
			private CommunicationMessage _message;
			private int _length;

			internal PendingRead(CommunicationMessage dataKey, int length)
			{
				DataKey = dataKey;
				Length = length;
			}

			internal CommunicationMessage DataKey
			{
				get { return _message; }
				private set { _message = value; }
			}

			internal int Length
			{
				get { return _length; }
				private set { _length = value; }
			}
		}
		#endregion
	}
}
