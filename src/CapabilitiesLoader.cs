/*
 * Loads a network node's feature list through a chain of asynchronous reads, each started from the
 * completion event of the one before. The chain reads capabilities, then the versions of the
 * sub-capabilities resolved from them, then the active modes, but only when an ActiLume mode
 * feature is present. Each stage detaches its handler, checks the cancellation token and raises
 * FeaturesLoaded early if cancellation was requested. SubCapabilities and FeatureResults are set
 * only when the versions stage finishes without cancellation, so they can still be null when
 * FeaturesLoaded fires.
 */
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Utility;
using Utility.Types;
using CapabilitiesModule;

internal class CapabilitiesLoader
{
    private readonly CapabilitiesReader _capabilitiesReader;
    private readonly VersionedSubCapabilityReader _subCapabilitiesVersionReader;
    private readonly ActiLumeModeReader _actiLumeModeReader;
    private readonly CancellationToken _cancellationToken;

    internal event EventHandler<EventArgs> FeaturesLoaded;

    internal List<VersionedSubCapability> SubCapabilities { get; private set; }

    internal List<FeatureResult> FeatureResults { get; private set; }

    internal CapabilitiesLoader(
        NetworkNode node,
        ICommunicationManager commManager,
        Dictionary<MemoryBankId, int> memoryBankVersions,
        CancellationToken cancellationToken,
        List<FeatureCode> capabilitiesToFilter = null)
    {
        _cancellationToken = cancellationToken;
        // The capabilities reader gets its own copy of the version map, so later changes to the
        // caller's dictionary do not reach it.
        _capabilitiesReader = new CapabilitiesReader(node, commManager, CopyVersions(memoryBankVersions), _cancellationToken, capabilitiesToFilter);
        _subCapabilitiesVersionReader = new VersionedSubCapabilityReader(node, commManager, _cancellationToken);
        _actiLumeModeReader = new ActiLumeModeReader(node, commManager);
    }

    internal void BeginLoad()
    {
        // Cancellation before the start still raises FeaturesLoaded, so subscribers are always
        // told the load ended, with both result properties left null.
        if (_cancellationToken.IsCancellationRequested)
        {
            OnFeaturesDetermined();
            return;
        }

        _capabilitiesReader.CapabilitiesReadCompleted += CapabilitiesReader_CapabilitiesReadCompleted;
        _capabilitiesReader.Begin();
    }

    private static Dictionary<MemoryBankId, int> CopyVersions(Dictionary<MemoryBankId, int> memoryBankVersions)
    {
        var copiedVersions = new Dictionary<MemoryBankId, int>();
        foreach (var memoryBank in memoryBankVersions)
        {
            copiedVersions.Add(memoryBank.Key, memoryBank.Value);
        }

        return copiedVersions;
    }

    private void CapabilitiesReader_CapabilitiesReadCompleted(object sender, EventArgs eventArgs)
    {
        // Detaching first keeps a repeated completion event from starting the version read a
        // second time.
        _capabilitiesReader.CapabilitiesReadCompleted -= CapabilitiesReader_CapabilitiesReadCompleted;

        if (_cancellationToken.IsCancellationRequested)
        {
            OnFeaturesDetermined();
            return;
        }

        var subCapabilities = CapabilityMapper.ResolveSubCapabilities(_capabilitiesReader.Capabilities);
        _subCapabilitiesVersionReader.VersionsRead += SubcapabilitiesVersionReader_SubcapabilitiesVersionsRead;
        _subCapabilitiesVersionReader.Initialize(subCapabilities);
    }

    private void SubcapabilitiesVersionReader_SubcapabilitiesVersionsRead(object sender, EventArgs eventArgs)
    {
        _subCapabilitiesVersionReader.VersionsRead -= SubcapabilitiesVersionReader_SubcapabilitiesVersionsRead;

        if (_cancellationToken.IsCancellationRequested)
        {
            OnFeaturesDetermined();
            return;
        }
        
        var versionedSubCapabilities = _subCapabilitiesVersionReader.VersionedSubCapabilities;
        // SubCapabilities holds clones, separate from the instances passed to the feature builder
        // below.
        SubCapabilities = versionedSubCapabilities
            .Select(cap => (VersionedSubCapability) cap.Clone())
            .ToList();

        var features = FeatureResultBuilder.BuildFeatures(versionedSubCapabilities);
        FeatureResults = features;

        // Built feature ids carry the postfix, so the comparison adds it to the bare ids. If
        // either mode feature is present, FeaturesLoaded is raised later by
        // ActiLumeModeReader_ModesRead instead of here.
        if (features.Any(f => f.FeatureSettings.FeatureId == FeatureSet.ActiLumeWirelessMode.FeatureId + StringTokens.FEATURE_ID_POSTFIX) ||
            features.Any(f => f.FeatureSettings.FeatureId == FeatureSet.ActiLumeWiredMode.FeatureId + StringTokens.FEATURE_ID_POSTFIX))
        {
            _actiLumeModeReader.ModesRead += ActiLumeModeReader_ModesRead;
            _actiLumeModeReader.BeginModeRead();
            return;
        }

        OnFeaturesDetermined();
    }

    private void ActiLumeModeReader_ModesRead(object sender, EventArgs eventArgs)
    {
        _actiLumeModeReader.ModesRead -= ActiLumeModeReader_ModesRead;

        if (_cancellationToken.IsCancellationRequested)
        {
            OnFeaturesDetermined();
            return;
        }

        UpdateActiLumeMode(FeatureSet.ActiLumeWirelessMode.FeatureId);
        UpdateActiLumeMode(FeatureSet.ActiLumeWiredMode.FeatureId);
        // The wired scene feature is expanded only on this path, which runs only when a mode
        // feature triggered the mode read.
        UpdateActiLumeScene(FeatureSet.ActiLumeWiredScene.FeatureId);
        OnFeaturesDetermined();
    }

    /// <summary>
    /// Replaces the single postfixed result with one result per active mode. Each new result uses
    /// the bare id and keeps the original version and script. For example, active modes 2 and 5
    /// turn one entry into two, and no active modes removes the feature. SingleOrDefault throws if
    /// two results share the id.
    /// </summary>
    private void UpdateActiLumeMode(string featureId)
    {
        var feature = FeatureResults
            .SingleOrDefault(f => f.FeatureSettings.FeatureId == featureId + StringTokens.FEATURE_ID_POSTFIX);
        if (feature == null)
        {
            return;
        }

        FeatureResults.Remove(feature);
        foreach (var modeId in _actiLumeModeReader.ActiveModes)
        {
            FeatureResults.Add(
                new FeatureResult(
                    new FeatureSettings(featureId, feature.FeatureSettings.FeatureVersion, modeId),
                    feature.FeatureScript));
        }
    }

    private void UpdateActiLumeScene(string featureId)
    {
        var feature = FeatureResults
            .SingleOrDefault(f => f.FeatureSettings.FeatureId == featureId + StringTokens.FEATURE_ID_POSTFIX);
        if (feature == null)
        {
            return;
        }

        FeatureResults.Remove(feature);
        // Adds one result per integer value from Scene1 to Scene4 inclusive, taken from the enum
        // range rather than from the device.
        for (var sceneId = (int)ActiLumeWiredScene.Scene1; sceneId <= (int)ActiLumeWiredScene.Scene4; sceneId++)
        {
            FeatureResults.Add(
                new FeatureResult(
                    new FeatureSettings(featureId, feature.FeatureSettings.FeatureVersion, sceneId),
                    feature.FeatureScript));
        }
    }

    private void OnFeaturesDetermined()
    {
        // Copying the delegate to a local means a subscriber detaching between the null check and
        // the call cannot cause a null invocation.
        var handler = FeaturesLoaded;
        if (handler == null)
        {
            return;
        }

        handler(this, new EventArgs());
    }
}
