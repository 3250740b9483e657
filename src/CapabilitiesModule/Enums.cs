/*
 * Declares three enums in the CapabilitiesModule namespace: an access mechanism and a capabilities
 * mode, both with fixed numbers, and a long list of sub-capabilities numbered implicitly. No
 * behaviour lives here; the types only name values.
 */
namespace CapabilitiesModule
{
    /// <summary>
    /// Each value is pinned explicitly, so reordering the members does not change their numbers,
    /// and None at 0 is also the default of an unassigned field.
    /// </summary>
    public enum AccessMechanism
    {
        None = 0,
        SimplePassword = 1,
        ExtendedPassword = 2
    }

    /// <summary>
    /// Default is 0, so an unassigned CapabilitiesMode reads as Default.
    /// </summary>
    public enum CapabilitiesMode
    {
        Default = 0,
        OwpOnly = 1
    }

    /// <summary>
    /// The members have no explicit numbers and count up from 0 in declaration order, so inserting
    /// or removing one renumbers every later member; for example, AloMin is 1 and
    /// DiagnosticsLedSubset1 to DiagnosticsLedSubset4 are 2 to 5.
    /// </summary>
    public enum SubCapability
    {
        /// <summary>
        /// Being 0, Unknown is the value of default(SubCapability).
        /// </summary>
        Unknown,
        AloMin,
        DiagnosticsLedSubset1,
        DiagnosticsLedSubset2,
        DiagnosticsLedSubset3,
        DiagnosticsLedSubset4,
        OemWriteProtection,
        EcoGeneralSettings,
        EcoApplicationSettings,
        EcoFieldTaskTuning,
        EcoFccSettings,
        DwellTime,
        ComBox,
        ComBoxReadOnly,
        PowerBox,
        InterfaceSelection,
        SrPowerSupply,
        DriverAddressing,
        LSI,
        CodedLightInjector,
        CodedLightInjectorPwm,
        Dynadim,
        LumiStep,
        CLO,
        CloLite,
        LineSwitch,
        CorridorMode,
        AmpDim,
        OneToTenV,
        ActiLumeGeneral,
        ActiLumeModesGeneral,
        ActiLumeModesGroup,
        ActiLumeModeBasedLinking,
        ActiLumeGroupBasedLinking,
        ActiLumeScenes,
        TouchAndDim,
        EndOfLifeIndication,
        AdjustableStartupTime,
        MinDimLevel,
        CodedLight,
        ActiLumeWirelessGeneral,
        ActiLumeWirelessModes,
        ActiLumeWirelessModesGroup,
        ActiLumeWirelessScenes,
        LumenLevel,
        Cct,
        AocPwm,
        EnergyMeter,
        LightSourceOperatingHours,
        ResetModulesValuesCommand,
        SoftwareUpdate,
        ALO,
        Emergency,
        LampSelection,
        LampBurnIn,
        QuickLampStart,
        MTP,
        AOC,
        ActiveCooling,
        DiagnosticsLed,
        MTPLite,
        OemTraceability,
        Dali102,
        NtcOnLedSet,
        PBU2070,
        PBU2071,
        CodedMains,
        DriverTemperatureProtection,
        DLODLS,
        OSGLB,
        StepDimming,
        SrRelaySwitchConfiguration,
        SrLoadSpecification,
        SrZtvOutputConfiguration,
        CodedMainsStandaloneReceiverControlOutput,
        AocMultiChannel,
        CloMultiChannel,
        CctMultiChannel,
        DaliPowerSupply,
        MotorControl,
        DiagnosticsMotorController,
        SelfContainedEmergencyConfiguration,
        SelfContainedEmergencyDiagnostics,
        Dali202,
        Lpt,
        AuxPowerSupply,
        TunableWhiteAndAOC,
        WirelessOccupancySharing
    }
}
