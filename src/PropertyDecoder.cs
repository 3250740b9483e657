/*
 * Turns a dictionary of raw byte lists, keyed by configuration item, into typed values on a
 * DeviceProperties object. ApplyProperties is the entry point. It calls one small parse helper per
 * item, and each helper looks the item up through TryGetBytes and returns null when the item is
 * absent. Most helpers check the byte count for their type and throw ArgumentException on a
 * mismatch, which stops ApplyProperties partway with the earlier assignments already made. Helpers
 * that take two items join the bytes of both, in argument order, before decoding them into one
 * enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CapabilitiesModule;
using DeviceLayerInterface;

/// <summary>
/// Keeps no state: every method works only on its arguments, so a second call with the same
/// dictionary gives the same assignments.
/// </summary>
internal static class PropertyDecoder
{
    #region Parsing


    /// <summary>
    /// Update the processed capabilities with all the extracted capabilities
    /// </summary>
    internal static void ApplyProperties(Dictionary<ConfigurationItem, List<byte>> propertiesAsBytes, DeviceProperties deviceProperties,
                                         CapabilitiesMode mode = CapabilitiesMode.Default)
    {
        // In OwpOnly mode only the write-protection flag is decoded. Every other property on
        // deviceProperties, including the interface list and the test-id mask, is left as it was
        // rather than cleared.
        if (mode == CapabilitiesMode.OwpOnly)
        {
            deviceProperties.SupportsOemWriteProtection = ParseBool(propertiesAsBytes, ConfigurationItem.SystemOemWriteProtection);
            return;
        }

        // From here each property is overwritten. An item missing from the dictionary yields null,
        // so a value set by an earlier call is replaced by null rather than kept. A malformed item
        // throws, leaving the properties above it already assigned and those below it untouched.
        deviceProperties.MinimumDimLevel = ParseInt(propertiesAsBytes, ConfigurationItem.MinimumDimLevel);

        deviceProperties.MinimumAstValue = ParseInt(propertiesAsBytes, ConfigurationItem.MinimumAstValue);
        deviceProperties.MaximumAstValue = ParseInt(propertiesAsBytes, ConfigurationItem.MaximumAstValue);
        // Both store-to-NVRAM items feed one enum; ParseStoreSubmbToNvram decides from one or two
        // bytes which way of storing, if any, applies.
        deviceProperties.StoreSubmbToNvram = ParseStoreSubmbToNvram(propertiesAsBytes, ConfigurationItem.StoreSubmbToNvramViaCommandEntry,
                                                                    ConfigurationItem.StoreSubmbToNvramViaSpecificCommandMemorybank);
        deviceProperties.ResetToFactoryDefaultsEnabled = ParseBool(propertiesAsBytes, ConfigurationItem.ResetToFactoryDefaults);
        deviceProperties.FactoryLoggingEnabled = ParseBool(propertiesAsBytes, ConfigurationItem.FactoryLogging);

        deviceProperties.AutoResetEnergyConsumedEnabled = ParseBool(propertiesAsBytes,
                                                                    ConfigurationItem.AutoResetEnergyConsumed);
        deviceProperties.FirmwareUpdateUsingUuFileEnabled = ParseBool(propertiesAsBytes,
                                                                      ConfigurationItem.FirmwareUpdateUsingUuFile);
        deviceProperties.AocMinCurrent = ParseInt(propertiesAsBytes, ConfigurationItem.MinimumNominalCurrent);
        deviceProperties.AocMaxCurrent = ParseInt(propertiesAsBytes, ConfigurationItem.MaximumNominalCurrent);
        deviceProperties.AocEnablingMode = ParseAocEnablingMode(propertiesAsBytes, ConfigurationItem.AocEnablingMode);

        deviceProperties.MinLumen = ParseInt(propertiesAsBytes, ConfigurationItem.MinLumen);
        deviceProperties.MaxLumen = ParseInt(propertiesAsBytes, ConfigurationItem.MaxLumen);
        deviceProperties.StepSize = ParseInt(propertiesAsBytes, ConfigurationItem.StepSize);
        deviceProperties.MaxLedVoltage = ParseInt(propertiesAsBytes, ConfigurationItem.MaximumLedVoltage);
        deviceProperties.DimStartStopDelta = ParseInt(propertiesAsBytes, ConfigurationItem.DimStartDimStopMtpDelta);

        deviceProperties.ShutdownTemperatureMtpConfigurable = ParseBool(
            propertiesAsBytes, ConfigurationItem.ShutdownTemperatureMtpConfigurable);
        deviceProperties.MinDimLvl1To10VMin = ParseInt(propertiesAsBytes, ConfigurationItem.MinimumDimLevel);
        deviceProperties.HasLedLightEngines = ParseBool(propertiesAsBytes, ConfigurationItem.HasLedLightEngines);
        deviceProperties.Ntc1Selectable = ParseBool(propertiesAsBytes, ConfigurationItem.Ntc1Selectable);
        deviceProperties.Ntc2Selectable = ParseBool(propertiesAsBytes, ConfigurationItem.Ntc2Selectable);

        deviceProperties.Ntc3Selectable = ParseBool(propertiesAsBytes, ConfigurationItem.Ntc3Selectable);
        deviceProperties.Ntc4Selectable = ParseBool(propertiesAsBytes, ConfigurationItem.Ntc4Selectable);
        deviceProperties.Ntc5Selectable = ParseBool(propertiesAsBytes, ConfigurationItem.Ntc5Selectable);
        deviceProperties.SupportsZentevikTraceability = ParseBool(propertiesAsBytes, ConfigurationItem.ZentevikTraceability);
        deviceProperties.SupportsOemReadoutProtection = ParseBool(propertiesAsBytes, ConfigurationItem.SystemOemReadoutProtection);

        deviceProperties.SupportsOemWriteProtection = ParseBool(propertiesAsBytes, ConfigurationItem.SystemOemWriteProtection);
        deviceProperties.FeatureSelling = ParseBool(propertiesAsBytes, ConfigurationItem.FeatureSelling);
        deviceProperties.OwpPerFeatureSupported = ParseBool(propertiesAsBytes, ConfigurationItem.OwpPerFeatureSupported);
        // Two one-byte items are combined into one three-state value. If only one of the two is
        // present, the joined list has a single byte and the parse throws instead of returning
        // null.
        deviceProperties.ShowTimeBased = ParseDynadimTimeBased(propertiesAsBytes, ConfigurationItem.DynadimTimeBasedBit1,
                                                               ConfigurationItem.DynadimTimeBasedBit2);
        deviceProperties.ShowFadeTime = ParseBool(propertiesAsBytes, ConfigurationItem.DynadimFadeTime);

        deviceProperties.ShowOverride = ParseBool(propertiesAsBytes, ConfigurationItem.DynadimOverride);
        deviceProperties.DynadimMaxNumberOfScenes = ParseInt(propertiesAsBytes, ConfigurationItem.DynadimMaxNumerOfScenes);
        deviceProperties.LineSwitchShowFadeOptions = ParseBool(propertiesAsBytes, ConfigurationItem.LineSwitchFadeOnOffDelayTime);
        deviceProperties.EmergencyAllowDimmingAvailable = ParseBool(propertiesAsBytes, ConfigurationItem.EmergencyAllowDimmingAvailable);
        deviceProperties.EmergencyHasEnabled = ParseBool(propertiesAsBytes, ConfigurationItem.EmergencyHasEnabled);

        deviceProperties.MinDimLvl1To10VCurveSelection = ParseBool(propertiesAsBytes, ConfigurationItem.ZtvCurveSelection);
        deviceProperties.MinDimLvl1To10VHasEnabled = ParseBool(propertiesAsBytes, ConfigurationItem.OneToTenVoltHasEnabled);
        deviceProperties.MinDimLvl1To10VCurvedSelectable = ParseBool(propertiesAsBytes, ConfigurationItem.OneToTenVoltCurvedSelectable);
        deviceProperties.MinDimLvl1To8VLinearSelectable = ParseBool(propertiesAsBytes, ConfigurationItem.OneToEightVoltLinearSelectable);
        deviceProperties.MinDimLvl1To9VLinearSelectable = ParseBool(propertiesAsBytes, ConfigurationItem.OneToNineVoltLinearSelectable);

        deviceProperties.MinDimLvl1To8VLogSelectable = ParseBool(propertiesAsBytes, ConfigurationItem.OneToEightVoltLogSelectable);
        deviceProperties.MinDimLvl1To9VReversedLinearSelectable = ParseBool(
            propertiesAsBytes, ConfigurationItem.OneToNineVoltReversedLinearSelectable);
        deviceProperties.MinDimLvl0To5VReversedLinearSelectable = ParseBool(
            propertiesAsBytes, ConfigurationItem.ZeroToFiveVoltReversedLinearSelectable);
        deviceProperties.HasDimToOff = ParseBool(propertiesAsBytes, ConfigurationItem.OneTo10VoltDimToOff);
        deviceProperties.CctMode = ParseCctMode(propertiesAsBytes, ConfigurationItem.CctMode);

        deviceProperties.CctStepSize = ParseInt(propertiesAsBytes, ConfigurationItem.CctStepSize);
        deviceProperties.CctPhysicalMin = ParseInt(propertiesAsBytes, ConfigurationItem.CctPhysicalMin);
        deviceProperties.CctPhysicalMax = ParseInt(propertiesAsBytes, ConfigurationItem.CctPhysicalMax);
        deviceProperties.CctTotalList = ParseInt(propertiesAsBytes, ConfigurationItem.CctTotalList);
        deviceProperties.CctValue1 = ParseInt(propertiesAsBytes, ConfigurationItem.CctListValue1);

        deviceProperties.CctValue2 = ParseInt(propertiesAsBytes, ConfigurationItem.CctListValue2);
        deviceProperties.CctValue3 = ParseInt(propertiesAsBytes, ConfigurationItem.CctListValue3);
        deviceProperties.CctValue4 = ParseInt(propertiesAsBytes, ConfigurationItem.CctListValue4);
        deviceProperties.CctValue5 = ParseInt(propertiesAsBytes, ConfigurationItem.CctListValue5);
        deviceProperties.CctValue6 = ParseInt(propertiesAsBytes, ConfigurationItem.CctListValue6);

        deviceProperties.CctValue7 = ParseInt(propertiesAsBytes, ConfigurationItem.CctListValue7);
        deviceProperties.CctValue8 = ParseInt(propertiesAsBytes, ConfigurationItem.CctListValue8);
        deviceProperties.CctValue9 = ParseInt(propertiesAsBytes, ConfigurationItem.CctListValue9);
        deviceProperties.CctValue10 = ParseInt(propertiesAsBytes, ConfigurationItem.CctListValue10);
        deviceProperties.ShowNtcOnLedSetWarningOnAocTab = ParseBool(propertiesAsBytes, ConfigurationItem.ShowNtcOnLedSetWarningOnAocTab);

        deviceProperties.ShowAocWarningOnNtcOnLedSetTab = ParseBool(propertiesAsBytes, ConfigurationItem.ShowAocWarningOnNtcOnLedSetTab);
        deviceProperties.LedSetMinResistorValue = ParseInt(propertiesAsBytes, ConfigurationItem.MinimumLedSetResistorValue);
        deviceProperties.LedSetMaxResistorValue = ParseInt(propertiesAsBytes, ConfigurationItem.MaximumLedSetResistorValue);
        deviceProperties.ResetToFactoryDefaultsViaCommand = ParseBool(propertiesAsBytes, ConfigurationItem.ResetToFactoryDefaultsViaCommand);
        deviceProperties.HideEnable = ParseBool(propertiesAsBytes, ConfigurationItem.DriverTemperatureGuardHideEnable);

        deviceProperties.DtlHideShutdown = ParseBool(propertiesAsBytes, ConfigurationItem.DriverTemperatureLimitHideLampOff);
        deviceProperties.DtlHideStopDim = ParseBool(propertiesAsBytes, ConfigurationItem.DriverTemperatureLimitHideStopDim);
        deviceProperties.MaxStartDim = ParseInt(propertiesAsBytes, ConfigurationItem.TemperatureMaxStart);
        deviceProperties.MaxStopDim = ParseInt(propertiesAsBytes, ConfigurationItem.TemperatureMaxEnd);
        deviceProperties.MaxShutDown = ParseInt(propertiesAsBytes, ConfigurationItem.TemperatureMaxShutDown);

        // Built fresh on each call, so AvailableInterfaces is always replaced, with an empty list
        // when no interface flag is set. Comparing the bool? with true treats a missing item and a
        // false flag the same way. The order of the checks below fixes the order of the ids in the
        // list.
        List<string> interfaceIds = new List<string>();
        if (ParseBool(propertiesAsBytes, ConfigurationItem.CisDynadim) == true)
        {
            interfaceIds.Add(Utility.FeatureSet.Dynadim.FeatureId);
        }
        if (ParseBool(propertiesAsBytes, ConfigurationItem.CisDali) == true)
        {
            interfaceIds.Add(Strings.DeviceCapability_AnalogInput);
        }
        if (ParseBool(propertiesAsBytes, ConfigurationItem.CisOneToTenVolt) == true)
        {
            interfaceIds.Add(Utility.FeatureSet.MinDimLevelOneToTenVolt.FeatureId);
        }
        if (ParseBool(propertiesAsBytes, ConfigurationItem.CisTouchAndDim) == true)
        {
            interfaceIds.Add(Utility.FeatureSet.TouchAndDim.FeatureId);
        }
        if (ParseBool(propertiesAsBytes, ConfigurationItem.CisLineSwitch) == true)
        {
            interfaceIds.Add(Utility.FeatureSet.LineSwitch.FeatureId);
        }
        if (ParseBool(propertiesAsBytes, ConfigurationItem.CisAmpDim) == true)
        {
            interfaceIds.Add(Utility.FeatureSet.AmpDim.FeatureId);
        }
        if (ParseBool(propertiesAsBytes, ConfigurationItem.CisLumistep) == true)
        {
            interfaceIds.Add(Utility.FeatureSet.LumiStep.FeatureId);
        }
        if (ParseBool(propertiesAsBytes, ConfigurationItem.CisCodedMains) == true)
        {
            interfaceIds.Add(Utility.FeatureSet.CodedMains.FeatureId);
        }
        deviceProperties.AvailableInterfaces = interfaceIds;
        deviceProperties.BiMinDimLevel = ParseInt(propertiesAsBytes, ConfigurationItem.BiMinDimLevel);
        deviceProperties.BiMaxDimLevel = ParseInt(propertiesAsBytes, ConfigurationItem.BiMaxDimLevel);
        deviceProperties.TriLine1MinDimLevel = ParseInt(propertiesAsBytes, ConfigurationItem.TriLine1MinDimLevel);
        deviceProperties.TriLine1MaxDimLevel = ParseInt(propertiesAsBytes, ConfigurationItem.TriLine1MaxDimLevel);

        deviceProperties.TriLine2MinDimLevel = ParseInt(propertiesAsBytes, ConfigurationItem.TriLine2MinDimLevel);
        deviceProperties.TriLine2MaxDimLevel = ParseInt(propertiesAsBytes, ConfigurationItem.TriLine2MaxDimLevel);
        deviceProperties.StepDimmingHasEnabled = ParseBool(propertiesAsBytes, ConfigurationItem.StepDimmingHasEnabled);
        deviceProperties.MaxPowerLevel = ParseInt(propertiesAsBytes, ConfigurationItem.SrLoadSpecificationMaxPowerLimit);
        deviceProperties.MultiChannelMaxNumberOfChannels = ParseInt(propertiesAsBytes, ConfigurationItem.MultiChannelMaxNumberOfChannels);

        deviceProperties.MultiChannelAocMaxCurrentSum = ParseInt(propertiesAsBytes, ConfigurationItem.MultiChannelAocMaxCurrentSum);
        deviceProperties.MultiChannelAocMinCurrentSum = ParseInt(propertiesAsBytes, ConfigurationItem.MultiChannelAocMinCurrentSum);
        deviceProperties.MultiChannelAocMaxCurrentChannel1 = ParseInt(propertiesAsBytes, ConfigurationItem.MultiChannelAocMaxCurrentChannel1);
        deviceProperties.MultiChannelAocMinCurrentChannel1 = ParseInt(propertiesAsBytes, ConfigurationItem.MultiChannelAocMinCurrentChannel1);
        deviceProperties.MultiChannelAocMaxCurrentChannel2 = ParseInt(propertiesAsBytes, ConfigurationItem.MultiChannelAocMaxCurrentChannel2);
        deviceProperties.MultiChannelAocMinCurrentChannel2 = ParseInt(propertiesAsBytes, ConfigurationItem.MultiChannelAocMinCurrentChannel2);
        deviceProperties.MultiChannelAocMaxCurrentChannel3 = ParseInt(propertiesAsBytes, ConfigurationItem.MultiChannelAocMaxCurrentChannel3);
        deviceProperties.MultiChannelAocMinCurrentChannel3 = ParseInt(propertiesAsBytes, ConfigurationItem.MultiChannelAocMinCurrentChannel3);
        deviceProperties.MultiChannelAocMaxCurrentChannel4 = ParseInt(propertiesAsBytes, ConfigurationItem.MultiChannelAocMaxCurrentChannel4);
        deviceProperties.MultiChannelAocMinCurrentChannel4 = ParseInt(propertiesAsBytes, ConfigurationItem.MultiChannelAocMinCurrentChannel4);

        deviceProperties.MultiChannelAocMaxCurrentChannel5 = ParseInt(propertiesAsBytes, ConfigurationItem.MultiChannelAocMaxCurrentChannel5);
        deviceProperties.MultiChannelAocMinCurrentChannel5 = ParseInt(propertiesAsBytes, ConfigurationItem.MultiChannelAocMinCurrentChannel5);
        deviceProperties.MultiChannelAocMaxCurrentChannel6 = ParseInt(propertiesAsBytes, ConfigurationItem.MultiChannelAocMaxCurrentChannel6);
        deviceProperties.MultiChannelAocMinCurrentChannel6 = ParseInt(propertiesAsBytes, ConfigurationItem.MultiChannelAocMinCurrentChannel6);
        deviceProperties.AocPwmNumberOfPoints = ParseInt(propertiesAsBytes, ConfigurationItem.AocPwmNumberOfPoints);

        deviceProperties.AocPwmCurrentPoint1 = ParseInt(propertiesAsBytes, ConfigurationItem.AocPwmCurrentPoint1);

        deviceProperties.AocPwmPulseWidthPoint1 = ParseInt(propertiesAsBytes, ConfigurationItem.AocPwmPulseWidthPoint1);

        deviceProperties.AocPwmCurrentPoint2 = ParseInt(propertiesAsBytes, ConfigurationItem.AocPwmCurrentPoint2);

        deviceProperties.AocPwmPulseWidthPoint2 = ParseInt(propertiesAsBytes, ConfigurationItem.AocPwmPulseWidthPoint2);

        deviceProperties.AocPwmCurrentPoint3 = ParseInt(propertiesAsBytes, ConfigurationItem.AocPwmCurrentPoint3);

        deviceProperties.AocPwmPulseWidthPoint3 = ParseInt(propertiesAsBytes, ConfigurationItem.AocPwmPulseWidthPoint3);
        deviceProperties.AocPwmCurrentPoint4 = ParseInt(propertiesAsBytes, ConfigurationItem.AocPwmCurrentPoint4);
        deviceProperties.AocPwmPulseWidthPoint4 = ParseInt(propertiesAsBytes, ConfigurationItem.AocPwmPulseWidthPoint4);

        deviceProperties.SelfContainedEmergencyBatteryType = ParseInt(propertiesAsBytes, ConfigurationItem.SelfContainedEmergencyBatteryType);
        deviceProperties.SelfContainedEmergencyBatteryTypeConfigurable = ParseBool(
            propertiesAsBytes, ConfigurationItem.SelfContainedEmergencyBatteryTypeConfigurable);

        // ParseByte makes no length check, so only the first byte of this item is used.
        deviceProperties.NrOfDmxPersonalities = ParseByte(propertiesAsBytes, ConfigurationItem.NrOfDmxPersonalities);
        deviceProperties.HasSrPsuCurrentSelect = ParseBool(propertiesAsBytes, ConfigurationItem.SrPsuCurrentSelect);
        deviceProperties.HasSrPsuAutoDisable = ParseBool(propertiesAsBytes, ConfigurationItem.SrPsuAutoDisable);
        deviceProperties.HasSrPsuHeartBeat = ParseBool(propertiesAsBytes, ConfigurationItem.SrPsuHeartBeat);
        deviceProperties.HasSrPsuLastGasp = ParseBool(propertiesAsBytes, ConfigurationItem.SrPsuLastGasp);

        // Both values must be exactly two bytes long; any other length throws and stops the method
        // before the test-id mask.
        deviceProperties.CctMinimumAoc = ParseUshort(propertiesAsBytes, ConfigurationItem.CctMinimumAoc);
        deviceProperties.CctMaximumAoc = ParseUshort(propertiesAsBytes, ConfigurationItem.CctMaximumAoc);
        deviceProperties.CctLightOutputControlOptions = ParseByte(propertiesAsBytes, ConfigurationItem.CctLightOutputControlOptions);

        // Unlike the items above, the mask is assigned only when present; a missing item leaves
        // the earlier value on deviceProperties in place.
        List<byte> testIdMask;
        if (TryGetBytes(propertiesAsBytes, ConfigurationItem.LptTestIdMask, out testIdMask))
        {
            // A reversed copy, so the list held in the dictionary keeps its order. For example,
            // [0x01, 0x02] becomes [0x02, 0x01].
            testIdMask = new List<byte>(testIdMask);
            testIdMask.Reverse();
            deviceProperties.LptTestIdMask = testIdMask;
        }

    }

    /// <summary>
    /// Decodes a single-byte code: 1 gives List and 2 gives Range. Null is returned both for a
    /// missing item and for any other code, such as 0 or 3, so the result alone does not tell the
    /// two apart. A list of any length other than one throws.
    /// </summary>
    private static CctMode? ParseCctMode(Dictionary<ConfigurationItem, List<byte>> propertiesAsBytes, ConfigurationItem property)
    {
        List<byte> bytes;
        if (!TryGetBytes(propertiesAsBytes, property, out bytes))
        {
            return null;
        }
        if (bytes.Count != 1)
        {
            throw new ArgumentException(Strings.DeviceCapability_FirmwareVersion);
        }
        switch (bytes[0])
        {
            case 1:
                return CctMode.List;
            case 2:
                return CctMode.Range;
            default:
                return null;
        }
    }

    /// <summary>
    /// Only a byte equal to 1 reads as true; 0, 2 or 0xFF all read as false. Null means the item is
    /// absent from the dictionary. An empty or multi-byte list throws.
    /// </summary>
    private static bool? ParseBool(Dictionary<ConfigurationItem, List<byte>> propertiesAsBytes, ConfigurationItem property)
    {
        List<byte> bytes;
        if (!TryGetBytes(propertiesAsBytes, property, out bytes))
        {
            return null;
        }
        if (bytes.Count != 1)
        {
            throw new ArgumentException(Strings.DeviceCapability_FirmwareVersion);
        }
        return bytes[0] == 1;
    }

    /// <summary>
    /// Merges two one-byte flags into a single StoreSubmbToNvram value. The result depends on how
    /// many bytes the two items supply together. Null comes back when neither item is present or
    /// when the combined length is neither one nor two.
    /// </summary>
    private static StoreSubmbToNvram? ParseStoreSubmbToNvram(Dictionary<ConfigurationItem, List<byte>> propertiesAsBytes,
                                                             ConfigurationItem storeToNvramViaCommandEntry,
                                                             ConfigurationItem storeToNvramSpecificCommand)
    {
        // The bytes are joined in argument order, command-entry item first. With one byte in each
        // item, bytes[0] is the command-entry flag and bytes[1] the specific-command flag.
        List<byte> bytes;
        if (!TryGetBytes(propertiesAsBytes, new List<ConfigurationItem> { storeToNvramViaCommandEntry, storeToNvramSpecificCommand }, out bytes))
        {
            return null;
        }
        // One byte means only one item contributed, and the key check decides what a 1 means.
        // Example: only the specific-command item present with [1] gives ViaSpecificCommand, while
        // [0] from either item gives NotSupported. The check names the enum member directly, not
        // the parameter, so it matches only when the caller passes that member as the first item.
        if (bytes.Count == 1)
        {
            if (propertiesAsBytes.ContainsKey(ConfigurationItem.StoreSubmbToNvramViaCommandEntry))
            {
                return bytes[0] == 1 ? StoreSubmbToNvram.ViaCommandEntry : StoreSubmbToNvram.NotSupported;
            }
            return bytes[0] == 1 ? StoreSubmbToNvram.ViaSpecificCommand : StoreSubmbToNvram.NotSupported;
        }
        // The specific-command flag takes precedence: [0,1] and [1,1] both give
        // ViaSpecificCommand, [1,0] gives ViaCommandEntry, and [0,0] or any other pair gives
        // NotSupported.
        if (bytes.Count == 2)
        {
            if (bytes[1] == 1)
            {
                return StoreSubmbToNvram.ViaSpecificCommand;
            }
            if (bytes[0] == 1 && bytes[1] == 0)
            {
                return StoreSubmbToNvram.ViaCommandEntry;
            }
            return StoreSubmbToNvram.NotSupported;
        }
        // Three or more bytes, which arise when an item holds more than one byte, give null here
        // rather than an exception.
        return null;
    }

    /// <summary>
    /// Maps the single code byte 0, 1 or 2 to Disabled, Enabled or Automatic. Any other code gives
    /// null, as does a missing item, and a list whose length is not one throws.
    /// </summary>
    private static AocEnablingMode? ParseAocEnablingMode(Dictionary<ConfigurationItem, List<byte>> propertiesAsBytes, ConfigurationItem property)
    {
        List<byte> bytes;
        if (!TryGetBytes(propertiesAsBytes, property, out bytes))
        {
            return null;
        }
        if (bytes.Count != 1)
        {
            throw new ArgumentException(Strings.DeviceCapability_FirmwareVersion);
        }
        switch (bytes[0])
        {
            case 0:
                return AocEnablingMode.Disabled;
            case 1:
                return AocEnablingMode.Enabled;
            case 2:
                return AocEnablingMode.Automatic;
            default:
                return null;
        }
    }

    /// <summary>
    /// The first item acts as the low bit and the second as the high bit of a two-bit code. Both
    /// items must be present so that the joined list holds exactly two bytes.
    /// </summary>
    private static DynadimTimeBased? ParseDynadimTimeBased(Dictionary<ConfigurationItem, List<byte>> propertiesAsBytes,
                                                           ConfigurationItem timeBasedBit1, ConfigurationItem timeBasedBit2)
    {
        List<byte> bytes;
        if (!TryGetBytes(propertiesAsBytes, new List<ConfigurationItem> { timeBasedBit1, timeBasedBit2 }, out bytes))
        {
            return null;
        }
        if (bytes.Count != 2)
        {
            throw new ArgumentException(Strings.LocalizedString9);
        }
        // Example: [1,0] gives 1 and Relative, [0,1] gives 2 and Absolute, and [1,1] gives 3,
        // which falls to the default and returns null.
        int value = bytes[0] + bytes[1] * 2;
        switch (value)
        {
            case 0:
                return DynadimTimeBased.Disabled;
            case 1:
                return DynadimTimeBased.Relative;
            case 2:
                return DynadimTimeBased.Absolute;
            default:
                return null;
        }
    }

    /// <summary>
    /// Reads one to four bytes as a big-endian number: each step shifts the running total left by
    /// eight bits and adds the next byte. Example: [0x01, 0x2C] gives 0x012C, which is 300. With
    /// four bytes and a first byte of 0x80 or more, the default unchecked arithmetic wraps to a
    /// negative int. An empty list or one longer than four bytes throws.
    /// </summary>
    private static int? ParseInt(Dictionary<ConfigurationItem, List<byte>> propertiesAsBytes, ConfigurationItem property)
    {
        List<byte> bytes;
        if (!TryGetBytes(propertiesAsBytes, property, out bytes))
        {
            return null;
        }
        if (bytes.Count < 1 || bytes.Count > 4)
        {
            throw new ArgumentException(Strings.DeviceCapability_DigitalOutput);
        }
        int value = 0;
        foreach (byte b in bytes)
        {
            value = (value << 8) + b;
        }
        return value;
    }

    /// <summary>
    /// Requires exactly two bytes. The byte order of the result is whatever
    /// Utility.Conversion.ToUShort applies to the array copy of the list.
    /// </summary>
    private static ushort? ParseUshort(Dictionary<ConfigurationItem, List<byte>> propertiesAsBytes, ConfigurationItem property)
    {
        List<byte> bytes;
        if (!TryGetBytes(propertiesAsBytes, property, out bytes))
        {
            return null;
        }
        if (bytes.Count != 2)
        {
            throw new ArgumentException(Strings.LocalizedString9);
        }
        return Utility.Conversion.ToUShort(bytes.ToArray());
    }

    /// <summary>
    /// Returns the first byte and ignores any further bytes, since no length check is made before
    /// First is called.
    /// </summary>
    private static byte? ParseByte(Dictionary<ConfigurationItem, List<byte>> propertiesAsBytes, ConfigurationItem property)
    {
        List<byte> bytes;
        if (!TryGetBytes(propertiesAsBytes, property, out bytes))
        {
            return null;
        }
        return bytes.First();
    }

    /// <summary>
    /// Hands back the dictionary's own list, not a copy, so a caller that changes the list changes
    /// the dictionary's entry. A missing key gives false with byteList set to null.
    /// </summary>
    private static bool TryGetBytes(Dictionary<ConfigurationItem, List<byte>> propertiesAsBytes, ConfigurationItem property, out List<byte> byteList)
    {
        if (propertiesAsBytes.ContainsKey(property))
        {
            byteList = propertiesAsBytes[property];
            return true;
        }
        byteList = null;
        return false;
    }

    /// <summary>
    /// Joins the bytes of every listed item that is present, in the order given, skipping absent
    /// items. Example: with the first item absent and the second holding [1], the result is [1]. It
    /// counts as found only when at least one byte results, so items holding only empty lists read
    /// as absent. On failure byteList is null rather than an empty list.
    /// </summary>
    private static bool TryGetBytes(Dictionary<ConfigurationItem, List<byte>> propertiesAsBytes, IEnumerable<ConfigurationItem> properties, out List<byte> byteList)
    {
        byteList = properties.Where(propertiesAsBytes.ContainsKey)
                             .SelectMany(property => propertiesAsBytes[property])
                             .ToList();
        if (byteList.Count <= 0)
        {
            byteList = null;
            return false;
        }
        return true;
    }
    #endregion
}
