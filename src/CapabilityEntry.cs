using System.Collections.Generic;

/// <summary>
/// Class to represent a capability on the node
/// </summary>
internal class CapabilityEntry
{
    private int address;
    /// <summary>
    /// Each position in this list matches the same bit position in the flags read at Address. The
    /// list stays null until it is assigned.
    /// </summary>
    private List<FeatureCode> possibleCapabilities;

    /// <summary>
    /// Initializes a new instance of the CapabilityEntry class.
    /// </summary>
    /// <param name="address">The address at which the capability is present.</param>
    internal CapabilityEntry(int address)
    {
        Address = address;
    }

    /// <summary>
    /// Gets the address at which the capability is present.
    /// </summary>
    internal int Address
    {
        get { return address; }
        // Only the constructor sets Address.
        private set { address = value; }
    }

    /// <summary>
    /// Gets or sets The list of possible values for the capability.
    /// </summary>
    internal List<FeatureCode> Capabilities
    {
        get { return possibleCapabilities; }
        set { possibleCapabilities = value; }
    }
}
