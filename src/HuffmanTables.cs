/// <summary>
/// Pair of decoding trees for one block: literal/length codes and distance codes.
/// </summary>
internal sealed class HuffmanTables
{
    internal HuffmanNode LengthTable;

    internal HuffmanNode DistanceTable;
}
