/// <summary>
/// Huffman tables for Inflater: the fixed tables, the length and distance base tables, the
/// permuted order of code-length codes, and canonical code assignment and tree building.
/// </summary>
internal static class HuffmanTableBuilder
{
    private static readonly int[] lengthBase = { 3, 4, 5, 6, 7, 8, 9, 10, 11, 13, 15, 17, 19, 23, 27, 31, 35, 43, 51, 59, 67, 83, 99, 115, 131, 163, 195, 227, 258 };

    private static readonly int[] lengthExtra = { 0, 0, 0, 0, 0, 0, 0, 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 3, 3, 3, 4, 4, 4, 4, 5, 5, 5, 5, 0 };

    internal static readonly int[] DistanceBase = { 1, 2, 3, 4, 5, 7, 9, 13, 17, 25, 33, 49, 65, 97, 129, 193, 257, 385, 513, 769, 1025, 1537, 2049, 3073, 4097, 6145, 8193, 12289, 16385, 24577 };

    internal static readonly int[] DistanceExtraBits = { 0, 0, 0, 0, 1, 1, 2, 2, 3, 3, 4, 4, 5, 5, 6, 6, 7, 7, 8, 8, 9, 9, 10, 10, 11, 11, 12, 12, 13, 13 };

    internal static readonly int[] CodeLengthOrder = { 16, 17, 18, 0, 8, 7, 9, 6, 10, 5, 11, 4, 12, 3, 13, 2, 14, 1, 15 };

    /// <summary>
    /// Fixed tables: literals 0-143 take 8 bits, 144-255 take 9, 256-279 take 7 and 280-287 take
    /// 8; all 32 distance codes take 5 bits. Built once; decoding only reads the trees.
    /// </summary>
    internal static readonly HuffmanTables FixedTables = BuildFixedTables();

    private static HuffmanTables BuildFixedTables()
    {
        int[] literals = new int[288];
        for (int i = 0; i < 288; i++)
        {
            literals[i] = i < 144 ? 8 : i < 256 ? 9 : i < 280 ? 7 : 8;
        }
        int[] distances = new int[32];
        for (int i = 0; i < 32; i++)
        {
            distances[i] = 5;
        }
        return BuildTables(FromCodeLengths(literals), FromCodeLengths(distances));
    }

    internal static void GetLength(int symbol, out int length, out int extraBits)
    {
        length = lengthBase[symbol - 257];
        extraBits = lengthExtra[symbol - 257];
    }

    /// <summary>
    /// Each code length goes into High; AssignCanonicalCodes then puts the canonical code into Low.
    /// </summary>
    internal static RangePair[] FromCodeLengths(int[] codeLengths)
    {
        RangePair[] codes = new RangePair[codeLengths.Length];
        for (int i = 0; i < codeLengths.Length; i++)
        {
            codes[i].High = codeLengths[i];
        }
        AssignCanonicalCodes(codes);
        return codes;
    }

    /// <summary>
    /// Canonical codes: shorter codes come first, and codes of one length follow symbol order.
    /// Symbols of length 0 get no code.
    /// </summary>
    internal static void AssignCanonicalCodes(RangePair[] codes)
    {
        int[] countPerLength = new int[16];
        foreach (RangePair code in codes)
        {
            countPerLength[code.High]++;
        }
        countPerLength[0] = 0;
        int[] nextCode = new int[16];
        int next = 0;
        for (int bits = 1; bits < 16; bits++)
        {
            next = (next + countPerLength[bits - 1]) << 1;
            nextCode[bits] = next;
        }
        for (int i = 0; i < codes.Length; i++)
        {
            if (codes[i].High != 0)
            {
                codes[i].Low = nextCode[codes[i].High]++;
            }
        }
    }

    internal static HuffmanTables BuildTables(RangePair[] literals, RangePair[] distances)
    {
        return new HuffmanTables { LengthTable = BuildTree(literals), DistanceTable = BuildTree(distances) };
    }

    /// <summary>
    /// Walks each code from its highest bit, the first one read, and puts the symbol at the leaf.
    /// </summary>
    internal static HuffmanNode BuildTree(RangePair[] codes)
    {
        HuffmanNode root = new HuffmanNode();
        for (int symbol = 0; symbol < codes.Length; symbol++)
        {
            HuffmanNode node = root;
            for (int bit = codes[symbol].High - 1; bit >= 0; bit--)
            {
                if (((codes[symbol].Low >> bit) & 1) > 0)
                {
                    node = node.Right ?? (node.Right = new HuffmanNode());
                }
                else
                {
                    node = node.Left ?? (node.Left = new HuffmanNode());
                }
            }
            if (codes[symbol].High != 0)
            {
                node.IsLeaf = true;
                node.Symbol = (ushort)symbol;
            }
        }
        return root;
    }
}
