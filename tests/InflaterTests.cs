/*
 * Tests for Inflater, a DEFLATE decoder whose block headers differ from standard DEFLATE. The
 * helpers build input by compressing with the framework's DeflateStream and rewriting the headers.
 * Compress turns one block's 2-bit type into Inflater's 3-bit code. StoredBlocks re-emits the
 * framework's stored blocks with another type, an XOR-masked length and no complement field. The
 * tests check that Inflater.Decompress, or its DeflateReader read in small pieces, gives back the
 * original bytes, including when the source stream returns short reads.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using Xunit;

public class InflaterTests
{
    // Compresses with the framework's DEFLATE and rewrites the one block header into Inflater's
    // layout: the last-block bit, then a 3-bit type (fixed 2, dynamic 4) instead of the 2-bit one.
    private static byte[] Compress(byte[] data, out int blockType)
    {
        var compressed = new MemoryStream();
        using (var deflate = new DeflateStream(compressed, CompressionLevel.Optimal, true))
        {
            deflate.Write(data, 0, data.Length);
        }
        // Expands each byte into bits least significant first, the order DEFLATE packs header
        // fields, so index 0 is the last-block bit and indexes 1 and 2 hold the type.
        var bits = compressed.ToArray().SelectMany(b => Enumerable.Range(0, 8).Select(i => (b >> i) & 1)).ToList();
        // The rewrite handles one header only, so the assert stops the test unless the framework's
        // first block is also the final one.
        Assert.Equal(1, bits[0]);
        // Standard type 1 (fixed Huffman) maps to 2; any other type, here dynamic, maps to 4.
        blockType = bits[1] + 2 * bits[2] == 1 ? 2 : 4;
        bits.RemoveRange(1, 2);
        // Replacing two bits with three shifts every later bit by one place, which is why the
        // whole stream is handled as a bit list.
        bits.InsertRange(1, new[] { (blockType >> 0) & 1, (blockType >> 1) & 1, (blockType >> 2) & 1 });
        // Repacks the bits least significant first, padding the last byte with zeros; for example,
        // 17 bits give 3 bytes.
        return Enumerable.Range(0, (bits.Count + 7) / 8)
            .Select(i => (byte)bits.Skip(i * 8).Take(8).Select((bit, k) => bit << k).Sum()).ToArray();
    }

    private static byte[] Decompress(byte[] stream)
    {
        var output = new MemoryStream();
        Inflater.Decompress(new MemoryStream(stream), output);
        return output.ToArray();
    }

    // Stored blocks from the framework, each rewritten as a non-last type-5 block with its
    // masked length.
    private static byte[] StoredBlocks(byte[] data)
    {
        var compressed = new MemoryStream();
        using (var deflate = new DeflateStream(compressed, CompressionLevel.NoCompression, true))
        {
            deflate.Write(data, 0, data.Length);
        }
        byte[] standard = compressed.ToArray();
        var blocks = new List<byte>();
        for (int pos = 0; pos < standard.Length;)
        {
            // Each framework block must be stored (type 0); its 5-byte header is the header byte,
            // then LEN and NLEN, each little-endian.
            Assert.Equal(0, (standard[pos] >> 1) & 3);
            int length = standard[pos + 1] | standard[pos + 2] << 8;
            int masked = length ^ 38347;
            // The header byte 5 << 1 leaves the last-block bit clear with type 5 above it,
            // followed by the masked length, low byte first.
            blocks.AddRange(new byte[] { 5 << 1, (byte)masked, (byte)(masked >> 8) });
            blocks.AddRange(standard.Skip(pos + 5).Take(length));
            // Stepping by 5 + length relies on each stored block starting on a byte boundary.
            pos += 5 + length;
        }
        return blocks.ToArray();
    }

    [Fact]
    public void StoredFixedAndDynamicBlocksInflateToTheOriginalBytes()
    {
        var random = new Random(7);
        // A fixed seed keeps the data reproducible, and 70000 bytes is more than one stored
        // block's 65535-byte limit, so several stored blocks are produced.
        byte[] raw = new byte[70000];
        random.NextBytes(raw);
        var words = new[] { "lamp", "driver", "bank", "version", "dim", "level", "scene", "mode" };
        byte[] text = Encoding.ASCII.GetBytes(string.Join(" ", Enumerable.Range(0, 3000).Select(i => words[random.Next(words.Length)] + random.Next(100))));
        byte[] repeated = Encoding.ASCII.GetBytes("abcabcabcabcabcabcabc, abcabcabcabc");

        int dynamicType, fixedType;
        // StoredBlocks never marks a block as last, so a compressed block is appended to end the
        // stream.
        byte[] multiBlock = StoredBlocks(raw).Concat(Compress(text, out dynamicType)).ToArray();
        byte[] fixedStream = Compress(repeated, out fixedType);

        Assert.Equal(4, dynamicType);
        Assert.Equal(2, fixedType);
        Assert.Equal(raw.Concat(text).ToArray(), Decompress(multiBlock));
        Assert.Equal(repeated, Decompress(fixedStream));
    }

    // A stream that hands out at most 1000 bytes a call, as a network stream may.
    private class TrickleStream : MemoryStream
    {
        internal TrickleStream(byte[] data) : base(data) { }

        /// <summary>
        /// The decoder has to keep calling Read until all of a stored block's bytes are in.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count) => base.Read(buffer, offset, Math.Min(count, 1000));
    }

    [Fact]
    public void StoredBlocksFromAStreamThatReturnsFewerBytesInflateToTheOriginalBytes()
    {
        byte[] raw = new byte[5000];
        new Random(3).NextBytes(raw);
        var output = new MemoryStream();

        // The one compressed byte after the stored blocks supplies the final block.
        Inflater.Decompress(new TrickleStream(StoredBlocks(raw).Concat(Compress(new byte[] { 1 }, out _)).ToArray()), output);

        Assert.Equal(raw.Concat(new byte[] { 1 }), output.ToArray());
    }

    [Fact]
    public void SmallReadsResumeABackReferenceAcrossCalls()
    {
        // 300 identical bytes compress into a literal plus long back-references, and the 7-byte
        // buffer forces a copy to stop partway and resume on the next Read.
        byte[] data = Encoding.ASCII.GetBytes(new string('x', 300));
        int blockType;
        var reader = new Inflater.DeflateReader(new MemoryStream(Compress(data, out blockType)));
        var output = new List<byte>();
        byte[] buffer = new byte[7];
        int read;
        // Read returns 0 at the end of the data, which ends the loop.
        while ((read = reader.Read(buffer, 0, buffer.Length)) > 0)
        {
            output.AddRange(buffer.Take(read));
        }

        Assert.Equal(data, output.ToArray());
    }
}
