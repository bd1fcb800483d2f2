/*
 * Helpers that format numbers as hex and compute 32-bit and 64-bit FNV-1a hashes of strings, with
 * each hash returned already formatted by the matching hex helper.
 */
using System.Text;

namespace DP_STBL_Editor
{
    public class Tools
    {
        /// <summary>
        /// Standard FNV-1a offset bases and primes.
        /// </summary>
        private static class FnvConstants
        {
            public static readonly uint FnvPrime32 = 0x01000193;
            public static readonly ulong FnvPrime64 = 0x00000100000001B3;
            public static readonly uint FnvOffset32 = 0x811C9DC5;
            public static readonly ulong FnvOffset64 = 0xCBF29CE484222325;
        }

        public static string GetHexStringForUint32(uint number)
        {
            // X8 pads to eight uppercase digits, so 255 gives "0x000000FF"; X16 in the 64-bit
            // version pads to sixteen.
            return $"0x{number:X8}";
        }

        public static string GetHexStringForUint64(ulong number)
        {
            return $"0x{number:X16}";
        }

        public static string GetFnvForString32(string toHash)
        {
            // ASCII encoding turns each non-ASCII character into '?', so such strings hash the
            // same as their '?' versions. Each byte is XORed in before the multiply, which is the
            // FNV-1a order, and in the default unchecked context the multiply wraps modulo 2^32.
            byte[] bytes = Encoding.ASCII.GetBytes(toHash);
            uint hash = FnvConstants.FnvOffset32;

            foreach (byte data in bytes)
            {
                hash = hash ^ data;
                hash = hash * FnvConstants.FnvPrime32;
            }

            return GetHexStringForUint32(hash);
        }

        public static string GetFnvForString64(string toHash)
        {
            // Same steps using the 64-bit constants, with the multiply wrapping modulo 2^64.
            byte[] bytes = Encoding.ASCII.GetBytes(toHash);
            ulong hash = FnvConstants.FnvOffset64;

            foreach (byte data in bytes)
            {
                hash = hash ^ data;
                hash = hash * FnvConstants.FnvPrime64;
            }

            return GetHexStringForUint64(hash);
        }
    }
}
