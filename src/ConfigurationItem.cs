/*
 * Lists the configuration items as one enum with implicit numbering from Unknown at 0, and holds
 * no logic. Blank lines group related members but do not affect the numbering. Several groups are
 * laid out so that their per-index members sit at fixed steps from the first member of the group.
 */
using CapabilitiesModule;

/// <summary>
/// No member has an explicit value, so adding one anywhere but the end shifts the number of every
/// member after it.
/// </summary>
internal enum ConfigurationItem
{
    /// <summary>
    /// Unknown, at 0, is also default(ConfigurationItem), so an unassigned field reads as Unknown.
    /// </summary>
    Unknown, 
    ZtvCurveSelection,
    ZentevikTraceability,
    CisDynadim,
    CisDali,
    CisOneToTenVolt,
    CisTouchAndDim,
    CisLineSwitch,
    CisAmpDim,
    CisLumistep,
    CisCodedMains,

    MinimumDimLevel,
    MinimumAstValue,
    MaximumAstValue,

    BiMinDimLevel,
    BiMaxDimLevel,
    TriLine1MinDimLevel,
    TriLine1MaxDimLevel,
    TriLine2MinDimLevel,
    TriLine2MaxDimLevel,

    DynadimFadeTime,
    DynadimOverride,
    DynadimTimeBasedBit1,
    DynadimTimeBasedBit2,

    LineSwitchFadeOnOffDelayTime,
    OneToTenVoltHasEnabled,

    DynadimMaxNumerOfScenes,

    OneToTenVoltCurvedSelectable,
    OneToEightVoltLinearSelectable,
    OneToNineVoltLinearSelectable,
    OneToEightVoltLogSelectable,

    StepDimmingHasEnabled,

    OneTo10VoltDimToOff,
    OneToNineVoltReversedLinearSelectable,
    ZeroToFiveVoltReversedLinearSelectable,

    CodedMainsOverride,
    CodedMainsFastFadeTime,
    SrPsuCurrentSelect,
    SrPsuAutoDisable,
    SrPsuHeartBeat,
    SrPsuLastGasp,
    NrOfDmxPersonalities,
    MinLumen,
    MaxLumen,
    StepSize,
    CctMode,
    CctStepSize,
    CctPhysicalMin,
    CctPhysicalMax,
    CctTotalList,
    /// <summary>
    /// CctListValue1 to CctListValue10 are consecutive, so CctListValue1 + 9 equals CctListValue10.
    /// </summary>
    CctListValue1,
    CctListValue2,
    CctListValue3,
    CctListValue4,
    CctListValue5,
    CctListValue6,
    CctListValue7,
    CctListValue8,
    CctListValue9,
    CctListValue10,
    ResetToFactoryDefaults,
    FactoryLogging,
    StoreSubmbToNvramViaCommandEntry,
    SystemOemReadoutProtection,
    SystemOemWriteProtection,
    FeatureSelling,
    OwpPerFeatureSupported,
    EmergencyAllowDimmingAvailable,
    EmergencyHasEnabled,
    AutoResetEnergyConsumed,
    StoreSubmbToNvramViaSpecificCommandMemorybank,

    FirmwareUpdateUsingUuFile,
    ResetToFactoryDefaultsViaCommand,

    MinimumNominalCurrent,
    MaximumNominalCurrent,
    MaximumLedVoltage,
    DimStartDimStopMtpDelta,
    ShutdownTemperatureMtpConfigurable,

    HasLedLightEngines,
    ResistorPointsFixed,
    Ntc1Selectable,
    Ntc2Selectable,
    Ntc3Selectable,
    Ntc4Selectable,
    Ntc5Selectable,
    AocEnablingMode,
    ShowNtcOnLedSetWarningOnAocTab,
    ShowAocWarningOnNtcOnLedSetTab,
    MinimumLedSetResistorValue,
    MaximumLedSetResistorValue,

    DriverTemperatureGuardHideEnable,
    DriverTemperatureLimitHideLampOff,
    DriverTemperatureLimitHideStopDim,

    TemperatureMaxStart,
    TemperatureMaxEnd,
    TemperatureMaxShutDown,

    SrLoadSpecificationMaxPowerLimit,

    SelfContainedEmergencyBatteryType,
    SelfContainedEmergencyBatteryTypeConfigurable,

    LptTestIdMask,
    
    MultiChannelMaxNumberOfChannels,
    MultiChannelAocMinCurrentSum,
    MultiChannelAocMaxCurrentSum,
    /// <summary>
    /// Minimum and maximum alternate per channel, so channel k's minimum is
    /// MultiChannelAocMinCurrentChannel1 + 2*(k-1); for channel 3 that is + 4,
    /// MultiChannelAocMinCurrentChannel3, and its maximum follows at + 5.
    /// </summary>
    MultiChannelAocMinCurrentChannel1,
    MultiChannelAocMaxCurrentChannel1,
    MultiChannelAocMinCurrentChannel2,
    MultiChannelAocMaxCurrentChannel2,
    MultiChannelAocMinCurrentChannel3,
    MultiChannelAocMaxCurrentChannel3,
    MultiChannelAocMinCurrentChannel4,
    MultiChannelAocMaxCurrentChannel4,
    MultiChannelAocMinCurrentChannel5,
    MultiChannelAocMaxCurrentChannel5,
    MultiChannelAocMinCurrentChannel6,
    MultiChannelAocMaxCurrentChannel6,

    AocPwmNumberOfPoints,
    /// <summary>
    /// Current and pulse width alternate per point, so point 4's current is AocPwmCurrentPoint1 + 6
    /// and its pulse width is + 7.
    /// </summary>
    AocPwmCurrentPoint1,
    AocPwmPulseWidthPoint1,
    AocPwmCurrentPoint2,
    AocPwmPulseWidthPoint2,
    AocPwmCurrentPoint3,
    AocPwmPulseWidthPoint3,
    AocPwmCurrentPoint4,
    AocPwmPulseWidthPoint4,

    CctMinimumAoc,
    CctMaximumAoc,

    /// <summary>
    /// Being last, CctLightOutputControlOptions holds the highest number in the enum.
    /// </summary>
    CctLightOutputControlOptions
};
