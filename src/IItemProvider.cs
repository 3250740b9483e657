using System.Collections.Generic;

/// <summary>
/// Source of capability entries; its one member returns them as a list.
/// </summary>
internal interface IItemProvider
{
    List<CapabilityEntry> __n5af0acca57065538ce20fc86();
}
