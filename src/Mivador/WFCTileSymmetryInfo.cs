/*
 * Marks which of the four quarter-turn rotations (C3, C6, C9 and C12 as indices 0-3) are
 * equivalent, and maps any of them to the lowest marked index.
 */
using System;

namespace Mivador
{
    [Serializable]
    public class WFCTileSymmetryInfo
    {
        public bool C3;
        public bool C6;
        public bool C9;
        public bool C12;

        private static bool[] _sysmmetryInfoArray = new bool[4];

        private int NormalizedRotationIndex;

        private int _bitMask;

        public int BitMask
        {
            get => _bitMask;
        }

        public bool AllFalse
        {
            get => !C3 && !C6 && !C9 && !C12;
        }

        public bool AllTure
        {
            get => C3 && C6 && C9 && C12;
        }

        /// <summary>
        /// Must run before BitMask or Normalize are used. Example: with C6 and C12 set, BitMask is
        /// 0b1010 and the normalized index is 1. With no flag set, the mask is 0 and Normalize only
        /// wraps.
        /// </summary>
        public void Init()
        {
            _sysmmetryInfoArray[0] = C3;
            _sysmmetryInfoArray[1] = C6;
            _sysmmetryInfoArray[2] = C9;
            _sysmmetryInfoArray[3] = C12;
            _bitMask = 0;
            var mask = 1;
            for (var i = 0; i < 4; i++)
            {
                if (_sysmmetryInfoArray[i])
                {
                    if (_bitMask == 0) NormalizedRotationIndex = i;
                    _bitMask += mask;
                }

                mask <<= 1;
            }
        }

        /// <summary>
        /// Wraps the index into 0-3, so -1 becomes 3, then maps any marked rotation to the lowest
        /// marked one; with C6 and C12 set, 3 becomes 1 and 2 stays 2.
        /// </summary>
        public int Normalize(int rotationIndex)
        {
            rotationIndex = rotationIndex < 0 ? (rotationIndex + (1 << 27)) & 3 : rotationIndex & 3;
            if ((1 << rotationIndex & _bitMask) != 0)
                // if the bit at the index defined by rotationIndex is 1
                rotationIndex = NormalizedRotationIndex;
            return rotationIndex;
        }

        public void Init(bool c3, bool c6, bool c9, bool c12)
        {
            C3 = c3;
            C6 = c6;
            C9 = c9;
            C12 = c12;
            Init();
        }
    }
}
