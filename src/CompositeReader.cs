using System;
using System.Collections.Generic;
using System.Threading;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;

using Utility.Types;

using CancellationToken = Utility.Types.CancellationToken;

internal class CompositeReader : CapabilityReader
{
    private readonly List<CapabilityReader> _readerList;
    private readonly List<Tuple<ushort, CapabilitiesModule.MemoryBankVersion>> _memoryBanksRead;
    private int _readersRead;

    internal CompositeReader(params CapabilityReader[] readers)
    {
        // ReadersList
        _readerList = new List<CapabilityReader>();
        _memoryBanksRead = new List<Tuple<ushort, CapabilitiesModule.MemoryBankVersion>>();
        _readerList.AddRange(readers);

        // Each reader is subscribed once here, so restarting adds no duplicate handlers.
        _readerList.ForEach((r) =>
        {
            r.VersionRead += ReadDone;
        });

    }

    internal override ushort MemoryBankId => _memoryBanksRead[_readersRead].Item1;
    internal override CapabilitiesModule.MemoryBankVersion Version => _memoryBanksRead[_readersRead].Item2;
    internal List<Tuple<ushort, CapabilitiesModule.MemoryBankVersion>> ReadResults => _memoryBanksRead;

    internal override void Start(NetworkNode node, ICommunicationManager commManager, CancellationToken cancellationToken)
    {
        _readersRead = 0;
        _memoryBanksRead.Clear();

        _readerList.ForEach(reader => reader.Start(node, commManager, cancellationToken));
    }

    private void ReadDone(object sender, EventArgs eventArgs)
    {
        // The entry is taken from the reader that finished, so the results are listed in the order
        // the readers finish.
        CapabilityReader reader = (CapabilityReader)sender;
        _memoryBanksRead.Add(new Tuple<ushort, CapabilitiesModule.MemoryBankVersion>(reader.MemoryBankId, reader.Version));

        // OnVersionRead runs before the increment, so MemoryBankId and Version still index the last
        // entry meanwhile; with no readers it never runs.
        if (_memoryBanksRead.Count.Equals(_readerList.Count))
        {
            base.OnVersionRead();
        }

        _readersRead++;
    }


}
