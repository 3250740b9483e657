/*
 * Holds two lookup tables keyed by MemoryBankId: one maps keys to lists of CapabilityEntry, the
 * other to a single FeatureCode; both start empty.
 */
using System.Collections.Generic;

class CapabilityIndex
{
    internal Dictionary<MemoryBankId, List<CapabilityEntry>> SubCapabilityGroups
    {
        get { return _subCapabilityGroups; }
        // Replaces the whole table rather than merging into it.
        set { _subCapabilityGroups = value; }
    }
    internal Dictionary<MemoryBankId, FeatureCode> CapabilityByKey
    {
        get { return _capabilityByKey; }
        set { _capabilityByKey = value; }
    }
    private Dictionary<MemoryBankId, List<CapabilityEntry>> _subCapabilityGroups = new Dictionary<MemoryBankId, List<CapabilityEntry>>();
    private Dictionary<MemoryBankId, FeatureCode> _capabilityByKey = new Dictionary<MemoryBankId, FeatureCode>();
}
