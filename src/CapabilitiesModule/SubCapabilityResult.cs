/*
 * Carries one sub-capability's name with the id, last location and version of its memory bank. The
 * setters are private, so the constructor sets every value.
 */
namespace CapabilitiesModule
{
    public class SubCapabilityResult
    {
        public SubCapabilityResult(string subCapabilityName, ushort memoryBankId, int memoryBankLastLocation, int memoryBankVersion)
        {
            SubCapabilityName = subCapabilityName;
            MemoryBankId = memoryBankId;
            MemoryBankLastLocation = memoryBankLastLocation;
            MemoryBankVersion = memoryBankVersion;
        }

        public string SubCapabilityName { get; private set; }
        public ushort MemoryBankId { get; private set; }
        public int MemoryBankLastLocation { get; private set; }
        public int MemoryBankVersion { get; private set; }
    }
}
