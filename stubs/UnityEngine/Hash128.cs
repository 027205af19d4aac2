// Stand-in for the Unity engine: Hash128, a 128-bit hash of data shown as 32 hex digits.
using System;
using System.Security.Cryptography;

namespace UnityEngine
{
    [Serializable]
    public struct Hash128 : IEquatable<Hash128>
    {
        [SerializeField] ulong u64_0;
        [SerializeField] ulong u64_1;

        public static Hash128 Compute(byte[] data)
        {
            // MD5 here, so the values will not match Unity's for the same data.
            byte[] digest = MD5.HashData(data ?? new byte[0]);
            return new Hash128 { u64_0 = BitConverter.ToUInt64(digest, 0), u64_1 = BitConverter.ToUInt64(digest, 8) };
        }

        public bool Equals(Hash128 other) => u64_0 == other.u64_0 && u64_1 == other.u64_1;
        public override bool Equals(object other) => other is Hash128 h && Equals(h);
        public override int GetHashCode() => u64_0.GetHashCode() ^ u64_1.GetHashCode();
        public override string ToString() => u64_0.ToString("x16") + u64_1.ToString("x16");
    }
}
