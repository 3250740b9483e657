/*
 * Decompresses a bit stream made of stored and Huffman-coded blocks into plain bytes. Decompress
 * pumps a DeflateReader, whose Read pulls block headers and symbols through a BitReader and writes
 * literals and back-references into the caller's buffer, mirroring every output byte into a
 * SlidingWindow so later back-references can read it. A Read may stop mid-block or mid-copy, and
 * the reader's fields (block type, remaining stored bytes, pending copy length and distance) carry
 * that state to the next call. A header is always parsed before its block's data, and the
 * last-block flag ends the stream once that block drains.
 */
using System;
using System.IO;

internal sealed class Inflater
{
    /// <summary>
    /// Loops until Read returns 0, which here happens only after the final block is drained; output
    /// receives the data in chunks of at most 4096 bytes.
    /// </summary>
    public static void Decompress(Stream input, Stream output)
    {
        byte[] buffer = new byte[4096];
        Inflater.DeflateReader reader = new Inflater.DeflateReader(input);
        int read;
        while ((read = reader.Read(buffer, 0, buffer.Length)) > 0)
        {
            output.Write(buffer, 0, read);
        }
    }

    public sealed class DeflateReader
    {
        private Inflater.BitReader input;

        private HuffmanTables tables;

        /// <summary>
        /// Holds the last 32769 output bytes; every byte handed out is also written here because
        /// back-references can point into data returned by earlier Read calls.
        /// </summary>
        private Inflater.SlidingWindow window = new Inflater.SlidingWindow(32769);

        private bool lastBlock;

        /// <summary>
        /// Bytes still to copy from the current stored block; reaching 0 makes InflateBlock return
        /// 0, which ends the block.
        /// </summary>
        private int storedRemaining;

        /// <summary>
        /// -1 means no block is open and Read must parse a header next; 5 is stored, 2 uses the
        /// fixed tables, 4 reads dynamic tables.
        /// </summary>
        private int blockType = -1;

        /// <summary>
        /// Distance of a back-reference whose copy may still be pending in copyLength.
        /// </summary>
        private int copyDistance = -1;

        private long blockStart;

        private long lastPosition;

        private bool finished;

        /// <summary>
        /// Bytes of a back-reference that did not fit in the previous caller buffer; CopyPending
        /// resumes it on the next call.
        /// </summary>
        private int copyLength;

        /// <summary>
        /// Set once symbol 256 has been decoded, and preset for stored blocks so the Huffman path
        /// is skipped.
        /// </summary>
        private bool endOfBlock;

        public DeflateReader(Stream input)
        {
            this.input = new Inflater.BitReader(input);
        }

        /// <summary>
        /// Fills up to count bytes, crossing block boundaries as needed; it returns fewer only when
        /// the stream has ended, so 0 means no more data.
        /// </summary>
        public int Read(byte[] buffer, int offset, int count)
        {
            if (count == 0 || this.finished)
            {
                return 0;
            }
            int total = 0;
            while (total < count)
            {
                // ReadBlockHeader returns false only when the previous block carried the
                // last-block flag, and that becomes finished.
                while (this.blockType < 0 && !this.finished)
                {
                    this.finished = !this.ReadBlockHeader();
                }
                if (this.finished)
                {
                    break;
                }
                int read = this.InflateBlock(buffer, offset + total, count - total);
                // Zero bytes means the block is exhausted, so the next iteration parses a fresh
                // header.
                if (read <= 0)
                {
                    this.blockType = -1;
                }
                else
                {
                    total += read;
                }
            }
            return total;
        }

        private bool ReadBlockHeader()
        {
            if (this.lastBlock)
            {
                return false;
            }
            this.blockStart = this.input.Position;
            // The 1-bit last flag and then a 3-bit type are read, least-significant bit first.
            this.lastBlock = this.input.ReadBits(1) > 0;
            this.blockType = this.input.ReadBits(3);
            if (this.blockType == 5)
            {
                // Stored data begins on a byte boundary; its 16-bit length is masked with the
                // constant, and tables are dropped since no codes are decoded.
                this.input.AlignToByte();
                this.storedRemaining = this.input.ReadBits(16) ^ 38347;
                this.tables = null;
                this.endOfBlock = true;
            }
            else if (this.blockType == 2)
            {
                this.storedRemaining = 0;
                this.tables = HuffmanTableBuilder.FixedTables;
                this.endOfBlock = false;
            }
            else if (this.blockType == 4)
            {
                RangePair[] literals;
                RangePair[] distances;
                this.ReadDynamicTables(this.input, out literals, out distances);
                this.storedRemaining = 0;
                this.tables = HuffmanTableBuilder.BuildTables(literals, distances);
                this.endOfBlock = false;
            }
            this.lastPosition = this.input.Position;
            return true;
        }

        /// <summary>
        /// Returns how many bytes were written at offset, which is zero once the block has ended;
        /// it never parses a header itself.
        /// </summary>
        private int InflateBlock(byte[] buffer, int offset, int count)
        {
            int start = offset;
            if (this.blockType == 5)
            {
                // Raw bytes come straight from the stream, capped by both the caller's space and
                // the block's remaining length; a short stream read leaves the rest for the next
                // call.
                if (this.storedRemaining > 0)
                {
                    int chunk = this.input.ReadBytes(buffer, offset, Math.Min(count, this.storedRemaining));
                    this.window.Write(buffer, offset, chunk);
                    this.storedRemaining -= chunk;
                    count -= chunk;
                    offset += chunk;
                }
            }
            else if (!this.endOfBlock)
            {
                // A back-reference that was cut off by a full buffer in the previous call is
                // finished first.
                if (this.copyLength > 0)
                {
                    this.CopyPending(buffer, ref offset, ref count);
                }
                while (count > 0)
                {
                    int symbol = DecodeSymbol(this.input, this.tables.LengthTable);
                    // The flag persists, so if bytes were already produced the next call returns 0
                    // and Read moves on to the next header.
                    this.endOfBlock = symbol == 256;
                    if (this.endOfBlock)
                    {
                        break;
                    }
                    if (symbol < 256)
                    {
                        buffer[offset++] = (byte)symbol;
                        this.window.WriteByte((byte)symbol);
                        count--;
                    }
                    else if (symbol <= 285)
                    {
                        // Symbols 257 to 285 are lengths, built from a base plus extra bits and
                        // followed by a distance code; only as much of the copy as fits is done
                        // now.
                        int length = DecodeLength(this.input, symbol);
                        this.copyDistance = DecodeDistance(this.input, this.tables.DistanceTable);
                        this.copyLength = length;
                        this.CopyPending(buffer, ref offset, ref count);
                    }
                }
            }
            this.lastPosition = this.input.Position;
            return offset - start;
        }

        /// <summary>
        /// Copies min(copyLength, count) bytes from distance back. When the distance is shorter
        /// than the length, the source overlaps the output, so only distance bytes are fetched and
        /// the chunk is repeated. For example, with the window ending in "ab", distance 2 and
        /// length 5 give ab, ab, then a, i.e. "ababa". Each piece is also written to the window,
        /// keeping it in step for later references.
        /// </summary>
        private void CopyPending(byte[] buffer, ref int offset, ref int count)
        {
            int length = Math.Min(this.copyLength, count);
            byte[] chunk = this.window.CopyFromHistory(this.copyDistance, Math.Min(length, this.copyDistance));
            count -= length;
            this.copyLength -= length;
            while (length > chunk.Length)
            {
                Array.Copy(chunk, 0, buffer, offset, chunk.Length);
                offset += chunk.Length;
                length -= chunk.Length;
                this.window.Write(chunk, 0, chunk.Length);
            }
            Array.Copy(chunk, 0, buffer, offset, length);
            offset += length;
            this.window.Write(chunk, 0, length);
        }

        /// <summary>
        /// Reads and drops up to count bytes in 1024-byte steps; returns true only if all of them
        /// were available before the stream ended.
        /// </summary>
        public bool Skip(int count)
        {
            byte[] buffer = new byte[1024];
            int read;
            while (count > 0 && (read = this.Read(buffer, 0, Math.Min(buffer.Length, count))) > 0)
            {
                count -= read;
            }
            return count <= 0;
        }

        /// <summary>
        /// Drains the remaining output so the input is consumed through the last block.
        /// </summary>
        public void Discard()
        {
            byte[] buffer = new byte[1024];
            while (this.Read(buffer, 0, buffer.Length) > 0)
            {
            }
        }

        /// <summary>
        /// Walks the tree one input bit per level until a leaf is reached.
        /// </summary>
        private static int DecodeSymbol(Inflater.BitReader input, HuffmanNode node)
        {
            while (node != null && !node.IsLeaf)
            {
                node = input.ReadBits(1) > 0 ? node.Right : node.Left;
            }
            return node.Symbol;
        }

        /// <summary>
        /// HuffmanTableBuilder.GetLength supplies the base length and the number of extra bits that
        /// follow; those bits, read as an unsigned value, are added to the base.
        /// </summary>
        private static int DecodeLength(Inflater.BitReader input, int symbol)
        {
            int length;
            int extraBits;
            HuffmanTableBuilder.GetLength(symbol, out length, out extraBits);
            if (extraBits > 0)
            {
                return length + input.ReadBits(extraBits);
            }
            return length;
        }

        /// <summary>
        /// Follows the same pattern as lengths, with the decoded code indexing the base and
        /// extra-bit tables.
        /// </summary>
        private static int DecodeDistance(Inflater.BitReader input, HuffmanNode table)
        {
            int code = DecodeSymbol(input, table);
            int distance = HuffmanTableBuilder.DistanceBase[code];
            int extraBits = HuffmanTableBuilder.DistanceExtraBits[code];
            if (extraBits <= 0)
            {
                return distance;
            }
            return distance + input.ReadBits(extraBits);
        }

        private void ReadDynamicTables(Inflater.BitReader input, out RangePair[] literals, out RangePair[] distances)
        {
            // Header counts are biased, e.g. a 5-bit value of 29 yields 286 literal/length codes.
            int literalCount = input.ReadBits(5) + 257;
            int distanceCount = input.ReadBits(5) + 1;
            // Code-length code lengths arrive as 3-bit values in the permuted CodeLengthOrder;
            // entries not sent stay 0.
            int codeLengthCount = input.ReadBits(4) + 4;
            int[] order = HuffmanTableBuilder.CodeLengthOrder;
            int[] codeLengths = new int[19];
            for (int i = 0; i < codeLengthCount; i++)
            {
                codeLengths[order[i]] = input.ReadBits(3);
            }
            HuffmanNode codeLengthTree = HuffmanTableBuilder.BuildTree(HuffmanTableBuilder.FromCodeLengths(codeLengths));
            // Literal/length and distance lengths are read as one sequence, so a repeat run can
            // cross from one into the other; the sequence is then split at literalCount.
            int[] lengths = ReadCodeLengths(input, codeLengthTree, literalCount + distanceCount);
            literals = new RangePair[literalCount];
            for (int i = 0; i < literalCount; i++)
            {
                literals[i].High = lengths[i];
            }
            HuffmanTableBuilder.AssignCanonicalCodes(literals);
            distances = new RangePair[distanceCount];
            for (int i = 0; i < distanceCount; i++)
            {
                distances[i].High = lengths[i + literalCount];
            }
            HuffmanTableBuilder.AssignCanonicalCodes(distances);
        }

        private static int[] ReadCodeLengths(Inflater.BitReader input, HuffmanNode tree, int count)
        {
            int[] lengths = new int[count];
            int index = 0;
            while (index < count)
            {
                int symbol = DecodeSymbol(input, tree);
                // Symbols 0 to 15 are literal lengths; 16 repeats the previous length 3 to 6
                // times; 17 and 18 emit runs of 3 to 10 and 11 to 138 zeros.
                if (symbol < 16)
                {
                    lengths[index] = symbol;
                }
                else if (symbol == 16)
                {
                    int repeat = input.ReadBits(2) + 3;
                    for (int i = 0; i < repeat; i++)
                    {
                        lengths[index + i] = lengths[index - 1];
                    }
                    // The loop's index++ adds the last step, e.g. a repeat of 4 at index 5 fills 5
                    // to 8 and leaves index at 9.
                    index += repeat - 1;
                }
                else if (symbol == 17)
                {
                    int zeros = input.ReadBits(3) + 3;
                    // Zeros need no writes because the array starts zeroed; e.g. at index 5 with
                    // extra bits 2, entries 5 to 9 stay 0 and index becomes 10.
                    index += zeros - 1;
                }
                else if (symbol == 18)
                {
                    int zeros = input.ReadBits(7) + 11;
                    index += zeros - 1;
                }
                index++;
            }
            return lengths;
        }
    }

    /// <summary>
    /// Hands out bits least-significant first from a byte stream. bitBuffer holds the loaded bits,
    /// bitCount how many were loaded and bitOffset how many have been consumed; Position counts
    /// consumed bits across all three methods.
    /// </summary>
    private sealed class BitReader
    {
        private uint bitBuffer;
        private int bitOffset;
        private int bitCount;
        private Stream stream;

        internal long Position;

        internal BitReader(Stream stream)
        {
            this.stream = stream;
        }

        internal int ReadBits(int count)
        {
            this.Position += count;
            // Only the bytes needed are loaded, so fewer than 8 unread bits are ever left buffered
            // after a call.
            int missing = count - (this.bitCount - this.bitOffset);
            while (missing > 0)
            {
                // ReadByte returns -1 at end of stream, and the checked cast turns that into an
                // OverflowException.
                this.bitBuffer |= checked((uint)this.stream.ReadByte()) << this.bitCount;
                this.bitCount += 8;
                missing -= 8;
            }
            // For example, with 2 of 8 loaded bits left and count 5, one byte is loaded (bitCount
            // 16), bits 6 to 10 are returned, and bitOffset 11 triggers the shift below, leaving 5
            // bits at offset 0.
            int result = (int)(this.bitBuffer >> this.bitOffset) & ((1 << count) - 1);
            this.bitOffset += count;
            // Fully consumed, so the state is reset and the next call starts on a fresh byte.
            if (this.bitCount == this.bitOffset)
            {
                this.bitCount = (this.bitOffset = 0);
                this.bitBuffer = 0u;
                return result;
            }
            if (this.bitOffset >= 8)
            {
                // Shifting the consumed bits out keeps the loaded bits within the 32-bit buffer.
                this.bitBuffer >>= this.bitOffset;
                this.bitCount -= this.bitOffset;
                this.bitOffset = 0;
            }
            return result;
        }

        internal void AlignToByte()
        {
            // Because fewer than 8 unread bits are ever buffered, clearing them drops just the
            // rest of the current byte; Position still counts those bits as consumed.
            if (this.bitCount != this.bitOffset)
            {
                this.Position += this.bitCount - this.bitOffset;
            }
            this.bitCount = (this.bitOffset = 0);
            this.bitBuffer = 0u;
        }

        /// <summary>
        /// Reads straight from the stream, bypassing the bit buffer, so the caller must align
        /// first. Position advances by the bytes actually returned, times 8, and that count is
        /// returned, since a stream may return fewer bytes than asked for.
        /// </summary>
        internal int ReadBytes(byte[] buffer, int offset, int count)
        {
            int read = this.stream.Read(buffer, offset, count);
            this.Position += read << 3;
            return read;
        }
    }

    /// <summary>
    /// Circular buffer of the most recent Size output bytes; writeIndex is where the next byte
    /// goes, one past the newest byte.
    /// </summary>
    private sealed class SlidingWindow
    {
        private byte[] buffer;
        private int writeIndex;

        internal int Size;

        internal long TotalWritten;

        internal SlidingWindow(int size)
        {
            this.Size = size;
            this.buffer = new byte[size];
        }

        internal void WriteByte(byte value)
        {
            this.buffer[this.writeIndex++] = value;
            if (this.writeIndex >= this.Size)
            {
                this.writeIndex = 0;
            }
            this.TotalWritten += 1L;
        }

        internal void Write(byte[] data, int offset, int count)
        {
            this.TotalWritten += count;
            // A write of at least Size bytes keeps only its last Size bytes, placed from index 0.
            if (count >= this.Size)
            {
                Array.Copy(data, offset + count - this.Size, this.buffer, 0, this.Size);
                this.writeIndex = 0;
                return;
            }
            // A wrapping write, e.g. Size 10, writeIndex 8, count 5: 2 bytes land at 8 to 9, 3 at
            // 0 to 2, and writeIndex becomes 3.
            if (this.writeIndex + count > this.Size)
            {
                int head = this.Size - this.writeIndex;
                int tail = this.writeIndex + count - this.Size;
                Array.Copy(data, offset, this.buffer, this.writeIndex, head);
                Array.Copy(data, offset + head, this.buffer, 0, tail);
                this.writeIndex = tail;
                return;
            }
            Array.Copy(data, offset, this.buffer, this.writeIndex, count);
            this.writeIndex += count;
            if (this.writeIndex == this.Size)
            {
                this.writeIndex = 0;
            }
        }

        /// <summary>
        /// Returns length bytes starting distance bytes before writeIndex; length must not exceed
        /// distance, which CopyPending ensures, or bytes not yet written would be read.
        /// </summary>
        internal byte[] CopyFromHistory(int distance, int length)
        {
            byte[] result = new byte[length];
            // The start falls before index 0, so it wraps to the buffer's end; e.g. Size 10,
            // writeIndex 3, distance 5, length 4 gives wrapped 2, bytes 8 to 9 and then 0 to 1.
            if (this.writeIndex < distance)
            {
                int wrapped = distance - this.writeIndex;
                if (wrapped >= length)
                {
                    Array.Copy(this.buffer, this.Size - wrapped, result, 0, length);
                }
                else
                {
                    Array.Copy(this.buffer, this.Size - wrapped, result, 0, wrapped);
                    Array.Copy(this.buffer, 0, result, wrapped, length - wrapped);
                }
            }
            else
            {
                Array.Copy(this.buffer, this.writeIndex - distance, result, 0, length);
            }
            return result;
        }
    }
}
