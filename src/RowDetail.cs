/*
 * Holds one table row: index and ID text, the numeric ID, the string, and a deleted flag.
 */
namespace DP_STBL_Editor
{
    public class RowDetail
    {
        public string Index { get; set; }
        public string InstanceID { get; set; }
        public uint InstanceInt { get; set; }
        public string TextString { get; set; }
        public bool DeletedRow { get; set; }
    }
}
