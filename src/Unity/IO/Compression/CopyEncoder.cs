using System;

namespace Unity.IO.Compression
{
    // Because of the LZ77 nature of DeflateStream and the current Zlib wrapper around it,
    // this encoding will be used for compressionlevel.NoCompression, but will be
    // wrapped into DeflateStream (since we don't want to change the user's selected Compression type)
    internal class CopyEncoder
    {
        /// <summary>
        /// Five bytes covers the worst-case byte-align padding plus the LEN and NLEN fields.
        /// </summary>
        private const int PaddingSize = 5; // the number of bytes of conditional padding the GetBlock function can add
        private const int MaxUncompressedBlockSize = 65536;

        public CopyEncoder()
        {
        }

        // The encoding to generate uncompressed blocks. (Non-Compressed blocks)
        // Checks the size of input and divide it into blocks of valid sizes and creates byte[]s to hold these blocks
        // GetBlock functions uses the block array to separate them into blocks and write them out
        public void GetBlock(DeflateInput input, OutputBuffer output, bool isFinal)
        {
            int count = 0;

            if (input != null)
            {
                // We may end up emitting 5 bytes of padding before beginning to emit
                // copy bytes.
                count = Math.Min(input.Count, output.FreeBytes - PaddingSize - output.BitsInBuffer);

                // The uncompressed block format is limited to 64k bytes per individual
                // block.
                if (count > MaxUncompressedBlockSize - PaddingSize)
                    count = MaxUncompressedBlockSize - PaddingSize;
            }

            // The 3-bit header is BFINAL followed by BTYPE 00 (stored); bit 0 set marks the last
            // block.
            if (isFinal)
            {
                output.WriteBits(3, 0x1);    // Final block, Non-Compressed (00), Binary mode(0)
            }
            else
            {
                output.WriteBits(3, 0x0);    // Not-final block, Non-Compressed (00), Binary mode(0)
            }

            // Stored-block data must start on a byte boundary, so pending header bits are flushed
            // first.
            output.FlushBits();

            // The uncompressed block is stored as follows:
            //
            // 3 bits: Block header
            // <pad to byte> : padding
            // 16 bits: LEN - length of data not including NLEN
            // 16 bits: NLEN: Complement of LEN
            // LEN bytes of U stored as-is

            // Write LEN.
            WriteLenNLen((ushort)count, output);

            // Write the bytes.
            if (input != null && count > 0)
            {
                output.WriteBytes(input.Buffer, input.StartIndex, count);
                input.ConsumeBytes(count);
            }
        }

        /// <summary>
        /// Decoders check that NLEN is the one's complement of LEN. For example LEN 0x0005 gives
        /// NLEN 0xFFFA.
        /// </summary>
        private void WriteLenNLen(ushort len, OutputBuffer output)
        {
            output.WriteUInt16(len);
            // Write NLEN which is the one's complement of LEN.
            output.WriteUInt16((ushort)~len);
        }
    }
}
