/*
 * Describes how a tile maps onto its flipped counterpart, and applies the flip's quarter-turn
 * offset to rotation indices and to 4-bit rotation masks.
 */
using System;
using UnityEngine;

namespace Mivador
{
    [Serializable]
    public class WFCTileFlipInfo
    {
        public enum EnumRotationValue
        {
            R0,
            R90,
            R180,
            R270
        }


        public bool CanFlip;
        public string FlipTileID;

        public EnumRotationValue FlipRotation;


        /// <summary>
        /// Rotates the 4-bit mask left cyclically by FlipRotation's k quarter turns: the low 4 - k
        /// bits shift up by k, and the top k bits wrap to the bottom. Example with R90 and 0b1001:
        /// 0b0001 becomes 0b0010 and 0b1000 becomes 0b0001, giving 0b0011. R0 returns the input
        /// untouched; other values drop bits above the fourth.
        /// </summary>
        public int FlipValidRotation(int validRotation)
        {
            var rotationIndex = 0;
            EnumRotationValue rot = FlipRotation;
            switch (rot)
            {
                case EnumRotationValue.R0:
                    return validRotation;
                case EnumRotationValue.R90:
                    rotationIndex = 1;
                    break;
                case EnumRotationValue.R180:
                    rotationIndex = 2;
                    break;
                case EnumRotationValue.R270:
                    rotationIndex = 3;
                    break;
            }

            var mask1 = (1 << 4 - rotationIndex) - 1; //00001111
            var mask2 = 15 - mask1;
            validRotation = ((validRotation & mask1) << rotationIndex) + ((validRotation & mask2) >> 4 - rotationIndex) & 15;
            return validRotation;
        }

        /// <summary>
        /// Adds the flip's quarter turns and wraps with %, so 3 under R270 gives 2; a negative
        /// input keeps its sign under C#'s %.
        /// </summary>
        public int FlipRotationIndex(int RotationIndex)
        {
            switch (FlipRotation)
            {
                case EnumRotationValue.R90:
                    RotationIndex += 1;
                    break;
                case EnumRotationValue.R180:
                    RotationIndex += 2;
                    break;
                case EnumRotationValue.R270:
                    RotationIndex += 3;
                    break;
                case EnumRotationValue.R0:
                    break;
            }

            RotationIndex = RotationIndex % 4;

            return RotationIndex;
        }
    }
}
