/*
 * Holds capability entries per memory bank and answers which banks, and which capabilities in
 * them, apply to a network node. The constructor expands each bank's version into entries once.
 * GetBanksForNode maps the node's protocol and device types into masks and keeps the banks whose
 * masks overlap. It then either narrows the entries to a requested capability list or returns
 * every match plus a gate entry. SubCapabilityGroups is set on both paths. CapabilityByKey is set
 * only on the unfiltered path.
 */
using System.Collections.Generic;
using System.Linq;
using NetworkLayout;

internal class MemoryBankCapabilityIndex
{
    private readonly Dictionary<MemoryBankId, List<CapabilityEntry>> _memoryBanksWithCapabilityBytes =
        new Dictionary<MemoryBankId, List<CapabilityEntry>>();

    internal MemoryBankCapabilityIndex(Dictionary<MemoryBankId, int> capabilityMemoryBankVersions)
    {
        foreach (var capItem in capabilityMemoryBankVersions)
        {
            var capabilityBytes = VersionedEntryFactory.CreateCapabilityEntries(capItem.Key, capItem.Value);
            // Banks whose version yields no entries are left out, so they can never match a node.
            if (capabilityBytes != null)
            {
                _memoryBanksWithCapabilityBytes.Add(capItem.Key,capabilityBytes);
            }
        }
    }

    internal CapabilityIndex GetBanksForNode(NetworkNode node, 
        List<FeatureCode> capabilitiesToFilter = null)
    {
        DeviceNode deviceNode;

        // An anonymous type's properties cannot be reassigned, but the list it holds can still be
        // filled below.
        var filter = new
        {
            protocol = node.Type.MapProtocolType(),

            deviceTypes = new List<FixtureFeatures>()
        };

        // A node that is not a DeviceNode gets the default device-type mask, the same value both
        // mappers return for unknown input.
        if ((deviceNode = node as DeviceNode) == null)
        {
            filter.deviceTypes.Add((FixtureFeatures)ResourceAccess.GetInt(44));
        }
        else
        {
            // A DeviceNode with no device types leaves the list empty. SupportsDeviceTypes then
            // returns false for every bank, so the result has no banks and no gate entry.
            if (deviceNode.DeviceType.Count == 0)
            {
                filter.deviceTypes.Clear();
            }
            else
            {
                foreach (var d in deviceNode.DeviceType)
                {
                    filter.deviceTypes.Add(d.MapDeviceType());
                }
            }
        }

        var result = new CapabilityIndex();

        //filter on protocol a devicetype matching all mbanks
        var matchingBanks = 
            this._memoryBanksWithCapabilityBytes.Where(x => 
            x.Key.SupportsDeviceTypes(filter.deviceTypes) && 
            x.Key.SupportsProtocol(filter.protocol))
                .ToDictionary(x => x.Key, x => x.Value);
                    
        //if the requested capabilities are not null we need to filter on capability id
        if (capabilitiesToFilter != null)
        {
            // Each entry keeps its positions: a requested capability stays and any other becomes a
            // placeholder. An entry with no requested capability is dropped, and a bank appears
            // only if at least one of its entries survives. As a result, an empty but non-null
            // filter returns no banks.
            var filteredOutput = new Dictionary<MemoryBankId, List<CapabilityEntry>>();
            foreach (var mbAndVersionBytes in matchingBanks)
            {
                var versionBytes = new List<CapabilityEntry>();
                var save = false;
                foreach (var versionByte in mbAndVersionBytes.Value)
                {
                    var capList = new List<FeatureCode>();
                    var useVersion = false;
                    foreach (var capabilityInByteList in versionByte.Capabilities)
                    {
                        if (capabilitiesToFilter.Contains(capabilityInByteList))
                        {
                            capList.Add(capabilityInByteList);
                            save = true;
                            useVersion = true;
                        }
                        else
                        {
                            // Writing a placeholder instead of skipping keeps each remaining
                            // capability at its original index within the entry.
                            capList.Add((FeatureCode)ResourceAccess.GetInt(2));
                        }
                    }

                    if (useVersion)
                    {
                        var addVersion = new CapabilityEntry(versionByte.Address)
                            {Capabilities = capList};
                        versionBytes.Add(addVersion);
                    }
                }
                if(save)
                    filteredOutput.Add(mbAndVersionBytes.Key, versionBytes);
            }

            result.SubCapabilityGroups = filteredOutput;
            // This path returns before the gate check, so CapabilityByKey stays unset whenever a
            // filter is passed.
            return result;
        }
        
        result.SubCapabilityGroups = matchingBanks;
        // The gate map is set when the protocol has the first tested bit, or when it has the
        // second and the device type has the third. Each hit rebuilds the same single-entry map,
        // so several matching device types give the same result as one.
        foreach (var dtype in filter.deviceTypes)
        {
            if (((int)filter.protocol & ResourceAccess.GetInt(0)) == 0)
            {
                if (((int)filter.protocol & ResourceAccess.GetInt(5)) == 0)
                {
                    continue;
                }
                if (((int)dtype & ResourceAccess.GetInt(6)) == 0)
                {
                    continue;
                }
            }
            var gateMb = 
                new Dictionary<MemoryBankId, FeatureCode>
                {
                    {BankKeys.BankE, (FeatureCode)ResourceAccess.GetInt(40) }
                };
            result.CapabilityByKey = gateMb;
        }
        return result;
    }
}
