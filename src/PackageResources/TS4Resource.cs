namespace DP_STBL_Editor.PackageResources
{
    /// <summary>
    /// One entry of a package index. The position, sizes and compression tell TS4Package where
    /// the data is and how to read it.
    /// </summary>
    public class TS4Resource
    {
        public uint ResourceType { get; set; }
        public uint ResourceGroup { get; set; }
        public ulong ResourceInstance { get; set; }
        public uint Position { get; set; }
        public uint SizeOnDisk { get; set; }
        public uint SizeInMemory { get; set; }
        public ushort Compression { get; set; }
    }
}
