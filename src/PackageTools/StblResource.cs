using System.Collections.Generic;
using System.IO;
using System.Text;

namespace DP_STBL_Editor.PackageTools
{
    /// <summary>
    /// A string table read from a package resource, in the same layout as a .stbl file.
    /// </summary>
    public class StblResource
    {
        /// <summary>
        /// A key that repeats keeps its first text, as FileInputOutput.LoadStblFile does.
        /// </summary>
        public Dictionary<uint, string> StringEntries { get; } = new Dictionary<uint, string>();

        /// <summary>
        /// The string data length that the header gives.
        /// </summary>
        public uint ExpectedSize { get; }

        /// <summary>
        /// The string data length as read: UTF-8 bytes plus one flag byte per entry.
        /// </summary>
        public uint ActualSize { get; }

        public StblResource(byte[] data)
        {
            using (BinaryReader br = new BinaryReader(new MemoryStream(data)))
            {
                // "STBL"(4), version(2), flag(1), entry count(8, low 4 read), reserved(2), data length(4)
                br.BaseStream.Position = 7;
                uint numEntries = br.ReadUInt32();
                br.BaseStream.Position = 17;
                ExpectedSize = br.ReadUInt32();

                for (uint i = 0; i < numEntries; i++)
                {
                    uint instanceID = br.ReadUInt32();
                    br.ReadByte();
                    ushort stringLength = br.ReadUInt16();
                    string textString = Encoding.UTF8.GetString(br.ReadBytes(stringLength));
                    ActualSize += stringLength + 1U;
                    if (!StringEntries.ContainsKey(instanceID))
                        StringEntries.Add(instanceID, textString);
                }
            }
        }
    }
}
