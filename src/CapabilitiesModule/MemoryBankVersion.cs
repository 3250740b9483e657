/*
 * Pairs a memory bank's last location with its content version, compared field by field and copied
 * through Clone.
 */
using System;

namespace CapabilitiesModule
{
    public class MemoryBankVersion : IEquatable<MemoryBankVersion>, ICloneable
    {
        public MemoryBankVersion(int lastLocation, int contentVersion)
        {
            LastLocation = lastLocation;
            ContentVersion = contentVersion;
        }

        public int LastLocation { get; private set; }
        public int ContentVersion { get; private set; }

        /// <summary>
        /// True only when other is non-null and both LastLocation and ContentVersion match.
        /// </summary>
        public bool Equals(MemoryBankVersion other)
        {
            if ((other != null) && (this.LastLocation == other.LastLocation))
                return (this.ContentVersion == other.ContentVersion);
            return false;
        }

        public object Clone()
        {
            return new MemoryBankVersion(LastLocation, ContentVersion);
        }
    }
}
