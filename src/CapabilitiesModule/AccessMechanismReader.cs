/*
 * Reads one block from a fixed data container on a node and maps a masked byte of the reply to an
 * AccessMechanism, then raises AccessMechanismReturned. The result is stored in
 * DeviceAccessMechanism, so handlers read it from that property rather than from the event
 * arguments.
 */
using System;
using CommLayer;
using CommLayerInterface;
using NetworkLayout;

namespace CapabilitiesModule
{
    public class AccessMechanismReader
    {
        private const ushort ACCESS_MB = 0xC801;
        private const byte ACCESS_MECH_BYTE = 0x07;

        private readonly ICommunicationManager _commManager;

        public AccessMechanismReader(ICommunicationManager commManager)
        {
            _commManager = commManager;
        }

        public event EventHandler AccessMechanismReturned;
        public AccessMechanism DeviceAccessMechanism { get; private set; }

        public void ReadAccessMechanism(NetworkNode node)
        {
            _commManager.DataContainerRead(
                node: node,
                dataContainer: ACCESS_MB,
                address: 0x0,
                size: 0x0F,
                callback: HandleAccessMechanismRead,
                transactionIdCallback: null
                );
        }

        private void HandleAccessMechanismRead(CommunicationMessage message)
        {
            int accessMechanismByte = message.Data[ResourceAccess.GetInt(2)] & ResourceAccess.GetInt(14);
            // Only the masked bits select the mechanism: 0 and 1 pick a password type, while 2 and
            // any other value give None.
            switch (accessMechanismByte)
            {
                case 0:
                    DeviceAccessMechanism = AccessMechanism.SimplePassword;
                    break;
                case 1:
                    DeviceAccessMechanism = AccessMechanism.ExtendedPassword;
                    break;
                case 2:
                default:
                    DeviceAccessMechanism = AccessMechanism.None;
                    break;
            }

            // The handler is copied to a local first, so a subscriber removed between the null
            // check and the call cannot cause a null invocation.
            var eventHandler = this.AccessMechanismReturned;
            if (eventHandler != null)
            {
                eventHandler(this, EventArgs.Empty);
            }
        }
    }
}
