/*
 * Contract for supplying a list of CapabilityEntry items on request.
 */
using System.Collections.Generic;

internal interface IItemProvider
{
    List<CapabilityEntry> GetItems();
}
