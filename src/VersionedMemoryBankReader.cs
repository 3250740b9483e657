/*
 * Reads a bank as MemoryBankReader does, but reports the content version as the first version
 * value and 0 as the second.
 */
using System;
using CapabilitiesModule;
using CommLayer;
using CommLayer.DataCollector;
using CommLayerInterface;
using NetworkLayout;
using Utility.Types;

internal class VersionedMemoryBankReader : MemoryBankReader
{
    internal VersionedMemoryBankReader(int mb, int subMb) : base(mb, subMb)
    {

    }

    internal override MemoryBankVersion Version => new MemoryBankVersion(ContentVersion, 0);

}
