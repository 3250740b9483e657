// Stand-in for the maker's utility assembly: the cancellation token, feature ids and settings,
// the feature result, the id suffix token and byte conversion. Each feature id here is its own
// name; the host's ids are not known.
namespace Utility.Types
{
    public class CancellationToken
    {
        public bool IsCancellationRequested { get; set; }
    }
}

namespace Utility
{
    public class FeatureSettings
    {
        public FeatureSettings(string featureId, int featureVersion, int? id)
        {
            FeatureId = featureId;
            FeatureVersion = featureVersion;
            Id = id;
        }

        public string FeatureId { get; private set; }
        public int FeatureVersion { get; private set; }
        public int? Id { get; private set; }
    }

    public class FeatureResult
    {
        public FeatureResult(FeatureSettings featureSettings, string featureScript)
        {
            FeatureSettings = featureSettings;
            FeatureScript = featureScript;
        }

        public FeatureSettings FeatureSettings { get; private set; }
        public string FeatureScript { get; private set; }
    }

    public enum ActiLumeWiredScene
    {
        Scene1,
        Scene2,
        Scene3,
        Scene4
    }

    public static class StringTokens
    {
        // The suffix the feature builder appends to postfixed ids.
        public static string FEATURE_ID_POSTFIX => StringLookup.qa(23748);
    }

    public static class Conversion
    {
        // Big-endian, as the property decoder reads its other multi-byte values.
        public static ushort ToUShort(byte[] bytes)
        {
            return (ushort)((bytes[0] << 8) | bytes[1]);
        }
    }

    public class Feature
    {
        internal Feature(string featureId)
        {
            FeatureId = featureId;
        }

        public string FeatureId { get; private set; }
    }

    public static class FeatureSet
    {
        public static readonly Feature ActiLumeGeneral = new Feature(nameof(ActiLumeGeneral));
        public static readonly Feature ActiLumeMode = new Feature(nameof(ActiLumeMode));
        public static readonly Feature ActiLumeScene = new Feature(nameof(ActiLumeScene));
        public static readonly Feature ActiLumeWiredGeneral = new Feature(nameof(ActiLumeWiredGeneral));
        public static readonly Feature ActiLumeWiredMode = new Feature(nameof(ActiLumeWiredMode));
        public static readonly Feature ActiLumeWiredScene = new Feature(nameof(ActiLumeWiredScene));
        public static readonly Feature ActiLumeWirelessGeneral = new Feature(nameof(ActiLumeWirelessGeneral));
        public static readonly Feature ActiLumeWirelessMode = new Feature(nameof(ActiLumeWirelessMode));
        public static readonly Feature ActiveCooling = new Feature(nameof(ActiveCooling));
        public static readonly Feature Alo = new Feature(nameof(Alo));
        public static readonly Feature AloMin = new Feature(nameof(AloMin));
        public static readonly Feature AmpDim = new Feature(nameof(AmpDim));
        public static readonly Feature Aoc = new Feature(nameof(Aoc));
        public static readonly Feature AocMultiChannel = new Feature(nameof(AocMultiChannel));
        public static readonly Feature AuxPowerSupply = new Feature(nameof(AuxPowerSupply));
        public static readonly Feature BurnIn = new Feature(nameof(BurnIn));
        public static readonly Feature Cct = new Feature(nameof(Cct));
        public static readonly Feature CctMultiChannel = new Feature(nameof(CctMultiChannel));
        public static readonly Feature Clo = new Feature(nameof(Clo));
        public static readonly Feature CloLite = new Feature(nameof(CloLite));
        public static readonly Feature CloMultiChannel = new Feature(nameof(CloMultiChannel));
        public static readonly Feature CodedLight = new Feature(nameof(CodedLight));
        public static readonly Feature CodedLightInjector = new Feature(nameof(CodedLightInjector));
        public static readonly Feature CodedLightPwm = new Feature(nameof(CodedLightPwm));
        public static readonly Feature CodedMains = new Feature(nameof(CodedMains));
        public static readonly Feature CodedMainsReceiver = new Feature(nameof(CodedMainsReceiver));
        public static readonly Feature ComBox = new Feature(nameof(ComBox));
        public static readonly Feature ComBoxReadOnly = new Feature(nameof(ComBoxReadOnly));
        public static readonly Feature ControlsInterfaceSelection = new Feature(nameof(ControlsInterfaceSelection));
        public static readonly Feature CorridorMode = new Feature(nameof(CorridorMode));
        public static readonly Feature Dali102 = new Feature(nameof(Dali102));
        public static readonly Feature Dali202 = new Feature(nameof(Dali202));
        public static readonly Feature DaliPowerSupply = new Feature(nameof(DaliPowerSupply));
        public static readonly Feature DiagnosticsEmergency = new Feature(nameof(DiagnosticsEmergency));
        public static readonly Feature DiagnosticsLed = new Feature(nameof(DiagnosticsLed));
        public static readonly Feature DiagnosticsLedSubset1 = new Feature(nameof(DiagnosticsLedSubset1));
        public static readonly Feature DiagnosticsLedSubset2 = new Feature(nameof(DiagnosticsLedSubset2));
        public static readonly Feature DiagnosticsLedSubset3 = new Feature(nameof(DiagnosticsLedSubset3));
        public static readonly Feature DiagnosticsLedSubset4 = new Feature(nameof(DiagnosticsLedSubset4));
        public static readonly Feature DiagnosticsMotorController = new Feature(nameof(DiagnosticsMotorController));
        public static readonly Feature DloDls = new Feature(nameof(DloDls));
        public static readonly Feature DriverAddressing = new Feature(nameof(DriverAddressing));
        public static readonly Feature DriverTemperatureProtection = new Feature(nameof(DriverTemperatureProtection));
        public static readonly Feature DwellTime = new Feature(nameof(DwellTime));
        public static readonly Feature Dynadim = new Feature(nameof(Dynadim));
        public static readonly Feature Emergency = new Feature(nameof(Emergency));
        public static readonly Feature EnergyMeter = new Feature(nameof(EnergyMeter));
        public static readonly Feature Eol = new Feature(nameof(Eol));
        public static readonly Feature Fcc = new Feature(nameof(Fcc));
        public static readonly Feature FieldTaskTuning = new Feature(nameof(FieldTaskTuning));
        public static readonly Feature GenericLampSelection = new Feature(nameof(GenericLampSelection));
        public static readonly Feature Lcu2070 = new Feature(nameof(Lcu2070));
        public static readonly Feature Lcu2071 = new Feature(nameof(Lcu2071));
        public static readonly Feature LineSwitch = new Feature(nameof(LineSwitch));
        public static readonly Feature Lpt = new Feature(nameof(Lpt));
        public static readonly Feature Lsi = new Feature(nameof(Lsi));
        public static readonly Feature LumenSelection = new Feature(nameof(LumenSelection));
        public static readonly Feature LumiStep = new Feature(nameof(LumiStep));
        public static readonly Feature MinDimLevel = new Feature(nameof(MinDimLevel));
        public static readonly Feature MinDimLevelOneToTenVolt = new Feature(nameof(MinDimLevelOneToTenVolt));
        public static readonly Feature MotorControl = new Feature(nameof(MotorControl));
        public static readonly Feature MtpIndoor = new Feature(nameof(MtpIndoor));
        public static readonly Feature MtpLite = new Feature(nameof(MtpLite));
        public static readonly Feature NtcOnLedSet = new Feature(nameof(NtcOnLedSet));
        public static readonly Feature OccupancyDaylight = new Feature(nameof(OccupancyDaylight));
        public static readonly Feature OemTraceability = new Feature(nameof(OemTraceability));
        public static readonly Feature OsGlb = new Feature(nameof(OsGlb));
        public static readonly Feature Owp = new Feature(nameof(Owp));
        public static readonly Feature PowerBox = new Feature(nameof(PowerBox));
        public static readonly Feature QuickLampStart = new Feature(nameof(QuickLampStart));
        public static readonly Feature ResetModulesValuesCommand = new Feature(nameof(ResetModulesValuesCommand));
        public static readonly Feature SelfContainedEmergency = new Feature(nameof(SelfContainedEmergency));
        public static readonly Feature SoftwareUpdate = new Feature(nameof(SoftwareUpdate));
        public static readonly Feature SrBridgeLoadSpecification = new Feature(nameof(SrBridgeLoadSpecification));
        public static readonly Feature SrBridgeRelaySwitchedOutput = new Feature(nameof(SrBridgeRelaySwitchedOutput));
        public static readonly Feature SrBridgeZtvOutput = new Feature(nameof(SrBridgeZtvOutput));
        public static readonly Feature SrPowerSupply = new Feature(nameof(SrPowerSupply));
        public static readonly Feature StartUpFadeTime = new Feature(nameof(StartUpFadeTime));
        public static readonly Feature StepDimming = new Feature(nameof(StepDimming));
        public static readonly Feature TouchAndDim = new Feature(nameof(TouchAndDim));
        public static readonly Feature TunableWhite = new Feature(nameof(TunableWhite));
        public static readonly Feature WorkingHours = new Feature(nameof(WorkingHours));
    }
}
