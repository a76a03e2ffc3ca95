using System;

namespace Unity.IO.Compression
{
    /// <summary>
    /// Collects the encoder's output in the caller's buffer. Bits go in least significant first, as
    /// deflate wants, and leave as whole bytes.
    /// </summary>
    internal class OutputBuffer
    {
        private byte[] byteBuffer;
        private int pos;
        private uint bitBuf;
        private int bitCount;

        // Writing starts again at the start of output.
        public void UpdateBuffer(byte[] output)
        {
            byteBuffer = output;
            pos = 0;
        }

        public int BytesWritten { get { return pos; } }

        public int FreeBytes { get { return byteBuffer.Length - pos; } }

        // Bits written and not yet out as a byte.
        public int BitsInBuffer { get { return bitCount; } }

        public void WriteBits(int n, uint bits)
        {
            bitBuf |= bits << bitCount;
            bitCount += n;
            while (bitCount >= 8)
            {
                byteBuffer[pos++] = (byte)bitBuf;
                bitBuf >>= 8;
                bitCount -= 8;
            }
        }

        // Pads the pending bits with zeros to a whole byte.
        public void FlushBits()
        {
            if (bitCount > 0)
            {
                WriteBits(8 - bitCount, 0);
            }
        }

        // Little-endian, on a byte boundary.
        public void WriteUInt16(ushort value)
        {
            byteBuffer[pos++] = (byte)value;
            byteBuffer[pos++] = (byte)(value >> 8);
        }

        public void WriteBytes(byte[] array, int offset, int count)
        {
            Array.Copy(array, offset, byteBuffer, pos, count);
            pos += count;
        }
    }
}
