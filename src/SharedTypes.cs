/*
 * Declares flag sets for protocols and fixture features, a low/high int pair, and an interface
 * that supplies property entries.
 */
using System;
using System.Collections.Generic;

[Flags]
internal enum DeviceProtocols
{
    None = 0,
    Dali = 1,
    Zigbee = 2,
    DMX = 4,
    Nfc = 8,
    /// <summary>
    /// 15 is 1|2|4|8.
    /// </summary>
    All = 15
}

[Flags]
internal enum FixtureFeatures
{
    None = 0,
    Led = 1,
    Hid = 2,
    Fluo = 4,
    Control = 8,
    All = 15
}

internal struct RangePair
{
    public int Low;
    public int High;
}

internal interface IEntrySource
{
    List<IPropertyEntry> GetEntries();
}
