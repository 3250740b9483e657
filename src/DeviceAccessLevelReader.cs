/*
 * Decides whether a node requires an access level, records the answer in the supplied
 * DeviceProperties, then raises AccessLevelWasDetermined. When the memory bank supports the node's
 * protocol, the answer comes from an asynchronous read; otherwise it is set directly. Cancellation
 * is checked before the read, after it and inside the read callback. The _determined flag keeps
 * these paths from raising the event more than once per call.
 */
using System;
using System.Collections;
using CapabilitiesModule;
using CommLayer;
using CommLayerInterface;
using DeviceLayerInterface;
using NetworkLayout;
using Utility.Types;

internal class DeviceAccessLevelReader
{
    private readonly NetworkNode _node;
    private readonly ICommunicationManager _commManager;
    private readonly CancellationToken _cancellationToken;
    /// <summary>
    /// Held between ApplyDeviceProperties and the read callback, which writes the result into it.
    /// </summary>
    private DeviceProperties _deviceProperties;
    private bool _determined;

    internal DeviceAccessLevelReader(NetworkNode node, ICommunicationManager commManager, CancellationToken cancellationToken)
    {
        _node = node;
        _commManager = commManager;
        _cancellationToken = cancellationToken;
    }

    internal event EventHandler<EventArgs> AccessLevelWasDetermined;

    internal void ApplyDeviceProperties(DeviceProperties deviceProperties)
    {
        _deviceProperties = deviceProperties;
        // Reset so the event can fire again for this new call.
        _determined = false;

        if (_cancellationToken.IsCancellationRequested)
        {
            OnAccessLevelWasDetermined();
            return;
        }

        var memoryBank = BankKeys.BankF;

        if (memoryBank.SupportsProtocol(DeviceTypeMapper.MapProtocolType(_node.Type)))
        {
            _commManager.DataContainerRead(_node, memoryBank.Address, (byte)ResourceAccess.GetInt(4), (byte)ResourceAccess.GetInt(5), HandleReadAccessMechanismMemoryComplete);
        }
        else
        {
            _deviceProperties.AccessLevelRequired = 0 != ResourceAccess.GetInt(2);
            OnAccessLevelWasDetermined();
        }

        // Checked again after the read starts, so a cancellation that arrives meanwhile still
        // raises the event; a later callback then finds _determined set and raises nothing more.
        if (_cancellationToken.IsCancellationRequested)
        {
            OnAccessLevelWasDetermined();
        }
    }

    private void HandleReadAccessMechanismMemoryComplete(CommunicationMessage message)
    {
        if (_cancellationToken.IsCancellationRequested)
        {
            OnAccessLevelWasDetermined();
            return;
        }

        // This resource-table value stays as the result whenever the read fails or returns an
        // unexpected length.
        _deviceProperties.AccessLevelRequired = 0 != ResourceAccess.GetInt(2);

        if (ResourceAccess.GetInt(5) == (int)message.Result)
        {
            var data = new BitArray(message.Data);

            // The reply is split into bits and used only when its bit count matches the expected
            // length; a single bit then supplies the flag.
            if (ResourceAccess.GetInt(6) == data.Length)
            {
                _deviceProperties.AccessLevelRequired = data[ResourceAccess.GetInt(2)];
            }
        }

        if (_deviceProperties.AccessLevelRequired)
        {
            // Default keys are added only when an access level is required.
            AccessControl.AddDefaultKeys();
        }

        OnAccessLevelWasDetermined();
    }

    private void OnAccessLevelWasDetermined()
    {
        // The event is raised once for each ApplyDeviceProperties, whichever path gets here first.
        if (_determined)
        {
            return;
        }

        _determined = true;
        if (null != AccessLevelWasDetermined)
        {
            AccessLevelWasDetermined(this, new EventArgs());
        }
    }
}
