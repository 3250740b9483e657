// Stand-in for the maker's device layer assemblies: the properties object the decoders fill, its
// enums, and the host's access-key store. The other namespaces are only imported here.
using System.Collections.Generic;

namespace DeviceLayerInterface
{
    public enum CctMode { List, Range }

    public enum AocEnablingMode { Disabled, Enabled, Automatic }

    public enum DynadimTimeBased { Disabled, Relative, Absolute }

    public enum StoreSubmbToNvram { NotSupported, ViaCommandEntry, ViaSpecificCommand }

    public static class AccessControl
    {
        // The host's key store is not part of this project; the stand-in only counts the calls.
        public static int DefaultKeysAdded { get; private set; }

        public static void AddDefaultKeys()
        {
            DefaultKeysAdded++;
        }
    }

    public class DeviceProperties
    {
        public bool AccessLevelRequired { get; set; }
        public AocEnablingMode? AocEnablingMode { get; set; }
        public int? AocMaxCurrent { get; set; }
        public int? AocMinCurrent { get; set; }
        public int? AocPwmCurrentPoint1 { get; set; }
        public int? AocPwmCurrentPoint2 { get; set; }
        public int? AocPwmCurrentPoint3 { get; set; }
        public int? AocPwmCurrentPoint4 { get; set; }
        public int? AocPwmNumberOfPoints { get; set; }
        public int? AocPwmPulseWidthPoint1 { get; set; }
        public int? AocPwmPulseWidthPoint2 { get; set; }
        public int? AocPwmPulseWidthPoint3 { get; set; }
        public int? AocPwmPulseWidthPoint4 { get; set; }
        public bool? AutoResetEnergyConsumedEnabled { get; set; }
        public List<string> AvailableInterfaces { get; set; }
        public int? BiMaxDimLevel { get; set; }
        public int? BiMinDimLevel { get; set; }
        public byte? CctLightOutputControlOptions { get; set; }
        public ushort? CctMaximumAoc { get; set; }
        public ushort? CctMinimumAoc { get; set; }
        public CctMode? CctMode { get; set; }
        public int? CctPhysicalMax { get; set; }
        public int? CctPhysicalMin { get; set; }
        public int? CctStepSize { get; set; }
        public int? CctTotalList { get; set; }
        public int? CctValue1 { get; set; }
        public int? CctValue10 { get; set; }
        public int? CctValue2 { get; set; }
        public int? CctValue3 { get; set; }
        public int? CctValue4 { get; set; }
        public int? CctValue5 { get; set; }
        public int? CctValue6 { get; set; }
        public int? CctValue7 { get; set; }
        public int? CctValue8 { get; set; }
        public int? CctValue9 { get; set; }
        public int? DimStartStopDelta { get; set; }
        public bool? DtlHideShutdown { get; set; }
        public bool? DtlHideStopDim { get; set; }
        public int? DynadimMaxNumberOfScenes { get; set; }
        public bool? EmergencyAllowDimmingAvailable { get; set; }
        public bool? EmergencyHasEnabled { get; set; }
        public bool? FactoryLoggingEnabled { get; set; }
        public bool? FeatureSelling { get; set; }
        public bool? FirmwareUpdateUsingUuFileEnabled { get; set; }
        public bool? HasDimToOff { get; set; }
        public bool? HasLedLightEngines { get; set; }
        public bool? HasSrPsuAutoDisable { get; set; }
        public bool? HasSrPsuCurrentSelect { get; set; }
        public bool? HasSrPsuHeartBeat { get; set; }
        public bool? HasSrPsuLastGasp { get; set; }
        public bool? HideEnable { get; set; }
        public int? LedSetMaxResistorValue { get; set; }
        public int? LedSetMinResistorValue { get; set; }
        public bool? LineSwitchShowFadeOptions { get; set; }
        public List<byte> LptTestIdMask { get; set; }
        public int? MaxLedVoltage { get; set; }
        public int? MaxLumen { get; set; }
        public int? MaxPowerLevel { get; set; }
        public int? MaxShutDown { get; set; }
        public int? MaxStartDim { get; set; }
        public int? MaxStopDim { get; set; }
        public int? MaximumAstValue { get; set; }
        public bool? MinDimLvl0To5VReversedLinearSelectable { get; set; }
        public bool? MinDimLvl1To10VCurveSelection { get; set; }
        public bool? MinDimLvl1To10VCurvedSelectable { get; set; }
        public bool? MinDimLvl1To10VHasEnabled { get; set; }
        public int? MinDimLvl1To10VMin { get; set; }
        public bool? MinDimLvl1To8VLinearSelectable { get; set; }
        public bool? MinDimLvl1To8VLogSelectable { get; set; }
        public bool? MinDimLvl1To9VLinearSelectable { get; set; }
        public bool? MinDimLvl1To9VReversedLinearSelectable { get; set; }
        public int? MinLumen { get; set; }
        public int? MinimumAstValue { get; set; }
        public int? MinimumDimLevel { get; set; }
        public int? MultiChannelAocMaxCurrentChannel1 { get; set; }
        public int? MultiChannelAocMaxCurrentChannel2 { get; set; }
        public int? MultiChannelAocMaxCurrentChannel3 { get; set; }
        public int? MultiChannelAocMaxCurrentChannel4 { get; set; }
        public int? MultiChannelAocMaxCurrentChannel5 { get; set; }
        public int? MultiChannelAocMaxCurrentChannel6 { get; set; }
        public int? MultiChannelAocMaxCurrentSum { get; set; }
        public int? MultiChannelAocMinCurrentChannel1 { get; set; }
        public int? MultiChannelAocMinCurrentChannel2 { get; set; }
        public int? MultiChannelAocMinCurrentChannel3 { get; set; }
        public int? MultiChannelAocMinCurrentChannel4 { get; set; }
        public int? MultiChannelAocMinCurrentChannel5 { get; set; }
        public int? MultiChannelAocMinCurrentChannel6 { get; set; }
        public int? MultiChannelAocMinCurrentSum { get; set; }
        public int? MultiChannelMaxNumberOfChannels { get; set; }
        public byte? NrOfDmxPersonalities { get; set; }
        public bool? Ntc1Selectable { get; set; }
        public bool? Ntc2Selectable { get; set; }
        public bool? Ntc3Selectable { get; set; }
        public bool? Ntc4Selectable { get; set; }
        public bool? Ntc5Selectable { get; set; }
        public bool? OwpPerFeatureSupported { get; set; }
        public bool? ResetToFactoryDefaultsEnabled { get; set; }
        public bool? ResetToFactoryDefaultsViaCommand { get; set; }
        public int? SelfContainedEmergencyBatteryType { get; set; }
        public bool? SelfContainedEmergencyBatteryTypeConfigurable { get; set; }
        public bool? ShowAocWarningOnNtcOnLedSetTab { get; set; }
        public bool? ShowFadeTime { get; set; }
        public bool? ShowNtcOnLedSetWarningOnAocTab { get; set; }
        public bool? ShowOverride { get; set; }
        public DynadimTimeBased? ShowTimeBased { get; set; }
        public bool? ShutdownTemperatureMtpConfigurable { get; set; }
        public bool? StepDimmingHasEnabled { get; set; }
        public int? StepSize { get; set; }
        public StoreSubmbToNvram? StoreSubmbToNvram { get; set; }
        public bool? SupportsOemReadoutProtection { get; set; }
        public bool? SupportsOemWriteProtection { get; set; }
        public bool? SupportsZentevikTraceability { get; set; }
        public int? TriLine1MaxDimLevel { get; set; }
        public int? TriLine1MinDimLevel { get; set; }
        public int? TriLine2MaxDimLevel { get; set; }
        public int? TriLine2MinDimLevel { get; set; }
    }
}

namespace DeviceModelLayer
{
    internal static class NamespaceMarker { }
}

namespace DeviceModelLayerInterface
{
    internal static class NamespaceMarker { }
}

namespace DataAccessLayer
{
    internal static class NamespaceMarker { }
}
