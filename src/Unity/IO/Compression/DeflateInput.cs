namespace Unity.IO.Compression
{
    /// <summary>
    /// The bytes still to be encoded: Count bytes of Buffer, from StartIndex on.
    /// </summary>
    internal class DeflateInput
    {
        public byte[] Buffer { get; set; }
        public int Count { get; set; }
        public int StartIndex { get; set; }

        // Marks n bytes as encoded, so the next block starts after them.
        public void ConsumeBytes(int n)
        {
            StartIndex += n;
            Count -= n;
        }
    }
}
