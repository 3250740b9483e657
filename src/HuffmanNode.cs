/// <summary>
/// Huffman decoding tree node: leaves hold Symbol; bit 0 goes Left, bit 1 goes Right.
/// </summary>
internal sealed class HuffmanNode
{
    internal bool IsLeaf;

    internal ushort Symbol;

    internal HuffmanNode Left;

    internal HuffmanNode Right;
}
