using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace DP_STBL_Editor.PackageResources
{
    /// <summary>
    /// Reads the index of a DBPF 2.1 package and the data of its resources. A file that is not a
    /// package gives no resources.
    /// </summary>
    public class TS4Package
    {
        private const ushort CompressionZlib = 0x5A42;
        private const ushort CompressionDeleted = 0xFFE0;

        private BinaryReader _reader;
        private readonly List<TS4Resource> _resources = new List<TS4Resource>();

        /// <summary>
        /// When true, GetResourceData closes the file after reading one resource.
        /// </summary>
        public bool CloseOnGet { get; set; } = true;

        public TS4Package(string fileName)
        {
            _reader = new BinaryReader(File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.Read));
            ReadIndex();
        }

        private void ReadIndex()
        {
            // Header, 96 bytes: "DBPF" at 0, the index entry count at 36 and the index position at 64.
            byte[] header = _reader.ReadBytes(96);
            if (header.Length < 96 || Encoding.ASCII.GetString(header, 0, 4) != "DBPF")
                return;
            uint entryCount = BitConverter.ToUInt32(header, 36);
            _reader.BaseStream.Position = BitConverter.ToUInt32(header, 64);

            // Bits 0 to 2 of the flags say which of type, group and instance-high are shared by
            // every entry and written once here.
            uint flags = _reader.ReadUInt32();
            uint sharedType = (flags & 1) != 0 ? _reader.ReadUInt32() : 0;
            uint sharedGroup = (flags & 2) != 0 ? _reader.ReadUInt32() : 0;
            uint sharedInstanceHigh = (flags & 4) != 0 ? _reader.ReadUInt32() : 0;

            for (uint i = 0; i < entryCount; i++)
            {
                uint type = (flags & 1) != 0 ? sharedType : _reader.ReadUInt32();
                uint group = (flags & 2) != 0 ? sharedGroup : _reader.ReadUInt32();
                uint instanceHigh = (flags & 4) != 0 ? sharedInstanceHigh : _reader.ReadUInt32();
                TS4Resource resource = new TS4Resource
                {
                    ResourceType = type,
                    ResourceGroup = group,
                    ResourceInstance = ((ulong)instanceHigh << 32) | _reader.ReadUInt32(),
                    Position = _reader.ReadUInt32()
                };
                uint sizeOnDisk = _reader.ReadUInt32();
                resource.SizeOnDisk = sizeOnDisk & 0x7FFFFFFF;
                resource.SizeInMemory = _reader.ReadUInt32();
                // Bit 31 of the size says that compression and committed follow.
                if ((sizeOnDisk & 0x80000000) != 0)
                {
                    resource.Compression = _reader.ReadUInt16();
                    _reader.ReadUInt16();
                }
                if (resource.Compression != CompressionDeleted)
                    _resources.Add(resource);
            }
        }

        /// <summary>
        /// uint.MaxValue and ulong.MaxValue match any group and any instance.
        /// </summary>
        public List<TS4Resource> GetResourceItems(uint type, uint group, ulong instance)
        {
            return _resources.Where(r => r.ResourceType == type
                && (group == uint.MaxValue || r.ResourceGroup == group)
                && (instance == ulong.MaxValue || r.ResourceInstance == instance)).ToList();
        }

        /// <summary>
        /// Returns the resource's bytes, stored or zlib-compressed, as they are in memory.
        /// </summary>
        public byte[] GetResourceData(TS4Resource resource)
        {
            _reader.BaseStream.Position = resource.Position;
            byte[] data = _reader.ReadBytes((int)resource.SizeOnDisk);
            if (CloseOnGet)
                Close();
            if (resource.Compression != CompressionZlib)
                return data;

            // DeflateStream reads the stream behind the 2-byte zlib header; the Adler-32 after it
            // is left unread.
            byte[] result = new byte[resource.SizeInMemory];
            using (DeflateStream deflate = new DeflateStream(new MemoryStream(data, 2, data.Length - 2), CompressionMode.Decompress))
            {
                int read = 0;
                while (read < result.Length)
                {
                    int count = deflate.Read(result, read, result.Length - read);
                    if (count == 0)
                        break;
                    read += count;
                }
            }
            return result;
        }

        public void Close()
        {
            _reader?.Close();
            _reader = null;
        }
    }
}
