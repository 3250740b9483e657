/*
 * Ties a SubCapability to a memory bank id and a MemoryBankVersion, with copying and equality over
 * all three.
 */
using System;
using DataAccessLayer;
using DeviceModelLayer;
using DeviceModelLayerInterface;

namespace CapabilitiesModule
{
	public class VersionedSubCapability : IEquatable<VersionedSubCapability>, ICloneable
	{
		public SubCapability SubCapability
		{
			get;
			set;
		}

		public ushort MemoryBankId
		{
			get;
			set;
		}

		public MemoryBankVersion Version
		{
			get;
			set;
		}

		/// <summary>
		/// SubCapability is assigned as is, while Version gets its own copy. Version must be
		/// non-null here and in Equals.
		/// </summary>
		public object Clone()
		{
			VersionedSubCapability versionedSubCapability = new VersionedSubCapability();
			versionedSubCapability.SubCapability = SubCapability;
			versionedSubCapability.MemoryBankId = MemoryBankId;
			versionedSubCapability.Version = (MemoryBankVersion)Version.Clone();
			return versionedSubCapability;
		}

		/// <summary>
		/// SubCapability and MemoryBankId must match, and then MemoryBankVersion.Equals decides.
		/// </summary>
		public bool Equals(VersionedSubCapability other)
		{
			if (other != null && SubCapability == other.SubCapability && MemoryBankId == other.MemoryBankId)
			{
				return Version.Equals(other.Version);
			}
			return false;
		}
	}
}
