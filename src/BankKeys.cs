/*
 * Builds the fixed set of memory bank keys and chooses which of them apply to a capabilities mode.
 * Each key packs a main bank and a sub-bank, both read from ResourceAccess, into one address
 * through MessageAddresses.ToAddress. It then sets a protocol mask, a device-type mask, or both.
 * Any mask left unset keeps the MemoryBankId constructor default. MemoryBankId's Supports methods
 * test these masks with bitwise AND, and that is how MemoryBankCapabilityIndex decides which banks
 * fit a node.
 */
using System.Collections.Generic;
using CapabilitiesModule;

internal static class BankKeys
{
    /// <summary>
    /// Every bank is an expression-bodied property, so each read builds a new MemoryBankId.
    /// MemoryBankId does not override equality, so two reads of BankA give two distinct dictionary
    /// keys. A key can only be found again through the same instance that was stored.
    /// </summary>
    internal static MemoryBankId BankA => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(19), ResourceAccess.GetInt(5)))
    {
        Protocol = (DeviceProtocols)ResourceAccess.GetInt(44)
    };

    /// <summary>
    /// BankA to BankE share the main bank from GetInt(19) and differ only in sub-bank, so their
    /// addresses differ only in the part that ToAddress adds after the shift.
    /// </summary>
    internal static MemoryBankId BankB => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(19), ResourceAccess.GetInt(73)))
    {
        Protocol = (DeviceProtocols)ResourceAccess.GetInt(4)
    };

    internal static MemoryBankId BankC => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(19), ResourceAccess.GetInt(68)))
    {
        Protocol = (DeviceProtocols)ResourceAccess.GetInt(44)
    };

    /// <summary>
    /// BankD sets both masks. It matches a node only when the node's mapped protocol and one of its
    /// mapped device types both share a bit with these values.
    /// </summary>
    internal static MemoryBankId BankD => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(19), ResourceAccess.GetInt(20)))
    {
        Protocol = (DeviceProtocols)ResourceAccess.GetInt(4),
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(6)
    };

    /// <summary>
    /// BankE is left out of both lists returned by GetBanksForMode. In the shown code it is used
    /// only as the key of the CapabilityByKey map built by MemoryBankCapabilityIndex.
    /// </summary>
    internal static MemoryBankId BankE => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(19), ResourceAccess.GetInt(21)))
    {
        Protocol = (DeviceProtocols)ResourceAccess.GetInt(4)
    };

    internal static MemoryBankId BankF => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(124), ResourceAccess.GetInt(5)))
    {
        Protocol = (DeviceProtocols)ResourceAccess.GetInt(44)
    };

    internal static MemoryBankId BankG => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(125), ResourceAccess.GetInt(5)))
    {
        Protocol = (DeviceProtocols)ResourceAccess.GetInt(4),
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(10)
    };

    /// <summary>
    /// From BankH onward only the device-type mask is set. Protocol stays at the constructor
    /// default, so the protocol test depends on that default sharing a bit with the node's mapped
    /// protocol.
    /// </summary>
    internal static MemoryBankId BankH => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(126), ResourceAccess.GetInt(5)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(43)
    };

    internal static MemoryBankId BankI => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(126), ResourceAccess.GetInt(73)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(5)
    };

    internal static MemoryBankId BankJ => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(127), ResourceAccess.GetInt(2)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(5)
    };

    internal static MemoryBankId BankK => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(83), ResourceAccess.GetInt(2)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(6)
    };

    internal static MemoryBankId BankL => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(128), ResourceAccess.GetInt(2)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(6)
    };

    internal static MemoryBankId BankM => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(129), ResourceAccess.GetInt(2)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(44)
    };

    internal static MemoryBankId BankN => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(130), ResourceAccess.GetInt(2)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(6)
    };

    internal static MemoryBankId BankO => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(131), ResourceAccess.GetInt(2)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(6)
    };

    internal static MemoryBankId BankP => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(132), ResourceAccess.GetInt(5)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(44)
    };

    /// <summary>
    /// BankP and BankQ share a main bank and mask and differ only in sub-bank, as do the pairs T/U,
    /// V/W and X/Y.
    /// </summary>
    internal static MemoryBankId BankQ => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(132), ResourceAccess.GetInt(0)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(44)
    };

    internal static MemoryBankId BankR => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(133), ResourceAccess.GetInt(5)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(44)
    };

    internal static MemoryBankId BankS => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(134), ResourceAccess.GetInt(5)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(6)
    };

    internal static MemoryBankId BankT => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(135), ResourceAccess.GetInt(5)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(44)
    };

    internal static MemoryBankId BankU => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(135), ResourceAccess.GetInt(0)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(44)
    };

    internal static MemoryBankId BankV => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(136), ResourceAccess.GetInt(5)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(44)
    };

    internal static MemoryBankId BankW => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(136), ResourceAccess.GetInt(0)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(44)
    };

    internal static MemoryBankId BankX => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(137), ResourceAccess.GetInt(5)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(44)
    };

    internal static MemoryBankId BankY => new MemoryBankId(MessageAddresses.ToAddress(ResourceAccess.GetInt(137), ResourceAccess.GetInt(14)))
    {
        DeviceType = (FixtureFeatures)ResourceAccess.GetInt(44)
    };

    /// <summary>
    /// Returns a new list on every call, holding new key instances, so a caller can change it
    /// without affecting any other caller.
    /// </summary>
    internal static List<MemoryBankId> GetBanksForMode(CapabilitiesMode mode)
    {
        // The mode is compared as an integer against a resource value. That one mode gets only
        // BankF. Every other mode, including values outside the enum, gets the full list.
        if ((int)mode == ResourceAccess.GetInt(5))
        {
            return new List<MemoryBankId>
            {
                BankF
            };
        }

        // The full list holds 24 banks: every bank except BankE. BankK and BankL come before
        // BankJ, so the list order does not follow the letters.
        return new List<MemoryBankId>
        {
            BankA,
            BankB,
            BankC,
            BankD,
            BankF,
            BankG,
            BankH,
            BankI,
            BankK,
            BankL,
            BankJ,
            BankM,
            BankN,
            BankO,
            BankP,
            BankQ,
            BankR,
            BankS,
            BankT,
            BankU,
            BankV,
            BankW,
            BankX,
            BankY
        };
    }
}
