/*
 * Static helpers: shared physics result buffers, and rotation math on LocationEnum values that are
 * shifted and masked as bits. Others classify a point into one of eight directions around an
 * origin, load assets from Addressables or Resources, and wrap lines for Chinese, Japanese and
 * Korean text. The rotation helpers count single-bit shifts between values and reduce them to
 * quarter turns modulo 4.
 */
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using UnityEngine.ResourceManagement.AsyncOperations;
using System;
using System.Text;
using Unity.Mathematics;
using Mivador;

namespace LORVIRA
{
    public static class Utility
    {
        public const int MaxPhysicsResult = 128;
        /// <summary>
        /// One static array of MaxPhysicsResult entries each, shared by every caller.
        /// </summary>
        public static readonly Collider[] PhysicsResults = new Collider[MaxPhysicsResult];
        public static readonly RaycastHit[] RaycastHits = new RaycastHit[MaxPhysicsResult];

        // 0, 90, 180, 270
        public static int RotateIndexBetween(LocationEnum from, LocationEnum to)
        {
            if (from == to)
            {
                return 0;
            }

            // The larger value is halved until it equals the smaller; e.g. values 1 and 8 take 3
            // shifts, giving 3 from 1 to 8 and 1 from 8 to 1.
            int direction = (int)from > (int)to ? -1 : 1;
            int n = Mathf.Max((int)from, (int)to);
            int m = Mathf.Min((int)from, (int)to);

            int count = 0;
            // If the smaller value is never reached, the loop stops at n == 0 with count equal to
            // the bit length of the larger value.
            while (n > 0 && n != m)
            {
                n >>= 1;
                ++count;
            }

            // Adding 1 << 27, a multiple of 4, keeps the sum non-negative before masking, so -3
            // becomes 1.
            return (count * direction + (1 << 27)) & 0x3;
        }

        public static LocationEnum RotateLocationEnumArroundAxisY(LocationEnum location, int rotationIndex)
        {
            if (location == LocationEnum.Top || location == LocationEnum.Bottom)
            {
                return location;
            }

            // Negative indices wrap the same way, e.g. -1 becomes 3.
            rotationIndex = rotationIndex < 0 ? (1 << 27) + (rotationIndex) & 3 : rotationIndex & 3;

            int value = ((int)location) << rotationIndex;

            // Folds bits 4 to 7 back into bits 0 to 3, making the shift a 4-bit rotation; e.g. 8
            // shifted by 1 is 16, which folds to 1.
            value = (value & 15) + ((value & (15 << 4)) >> 4);

            return (LocationEnum)value;
        }

        public static LocationEnum OppositeLocation(LocationEnum original)
        {
            switch (original)
            {
                case LocationEnum.Bottom:
                    return LocationEnum.Top;
                case LocationEnum.Top:
                    return LocationEnum.Bottom;
                case LocationEnum.Up_2d:
                    return LocationEnum.Down_2d;
                case LocationEnum.Left_2d:
                    return LocationEnum.Right_2d;
                case LocationEnum.Down_2d:
                    return LocationEnum.Up_2d;
                case LocationEnum.Right_2d:
                    return LocationEnum.Left_2d;
                // Diagonals and other values have no opposite here and give Unknown.
                default:
                    return LocationEnum.Unknown;

            }
        }

        public static LocationEnum RelativeLocation2D(Vector3 position, Vector3 positionOfOrg, Vector3 forwardDirectionofOrg, float axisTolerance)
        {
            // The parameters are Vector3 copies, so zeroing y flattens the test onto the XZ plane
            // without touching the caller's vectors.
            position.y = positionOfOrg.y = forwardDirectionofOrg.y = 0;
            return RelativeLocation(position, positionOfOrg, forwardDirectionofOrg, Vector3.up, axisTolerance);
        }

        public static LocationEnum RelativeLocation(Vector3 position, Vector3 positionOfOrg, Vector3 forwardDirectionOfOrg, Vector3 upDirectionOfOrg, float axisTolerance)
        {
            LocationEnum result = LocationEnum.Unknown;
            var otherDir = position - positionOfOrg;
            float angle = Vector3.SignedAngle(forwardDirectionOfOrg, otherDir, upDirectionOfOrg);
            float threshold = axisTolerance;
            // Axis bands are tested before diagonals, so with tolerance 10 an angle of 85 gives
            // Right_2d, 45 gives UpRight and -175 gives Down_2d.
            if (angle >= 0 - threshold && angle <= 0 + threshold)
            {
                result = LocationEnum.Up_2d;
            }
            else if (angle >= 90 - threshold && angle <= 90 + threshold)
            {
                result = LocationEnum.Right_2d;
            }
            else if (angle >= -90 - threshold && angle <= -90 + threshold)
            {
                result = LocationEnum.Left_2d;
            }
            else if (angle >= 180 - threshold || angle <= -180 + threshold)
            {
                result = LocationEnum.Down_2d;
            }
            else if (angle >= 0 && angle < 90)
            {
                result = LocationEnum.UpRight;
            }
            else if (angle >= 90)
            {
                result = LocationEnum.DownRight;
            }
            else if (angle < 0 && angle > -90)
            {
                result = LocationEnum.UpLeft;
            }
            else if (angle <= -90)
            {
                result = LocationEnum.DownLeft;
            }

            return result;
        }

        public static async Task<T> LoadAssetAsync<T>(string path) where T : UnityEngine.Object
        {
            // Any path not under Assets/ loads synchronously from Resources, and the task
            // completes at once.
            if (path.StartsWith("Assets/"))
            {
                return await Addressables.LoadAssetAsync<T>(path).Task;
            }
            else
            {
                return Resources.Load<T>(path);
            }
        }

        public static string WrapText(string content, GUIStyle style, float width)
        {
            // Every other language returns the content unchanged.
            switch (LocalizeUtil.Suffix)
            {
                case "chs":
                case "cht":
                case "jp":
                case "ko":
                    break;
                default:
                    return content;
            }

            StringBuilder sb = new StringBuilder();

            // Splitting on both \n and \r and skipping empty pieces drops CRLF gaps and blank
            // lines alike; every kept line ends with a newline.
            var split = content.Split('\n', '\r');

            foreach (var line in split)
            {
                if (string.IsNullOrEmpty(line))
                {
                    continue;
                }
                string remaining = line;

                while (!string.IsNullOrEmpty(remaining))
                {
                    GUIContent test = new GUIContent(remaining);
                    if (style.CalcSize(test).x > width)
                    {
                        bool wrapped = false;
                        // Seeks the longest prefix that fits and does not end in a digit or
                        // punctuation; i stops at 1, so each chunk keeps a character and remaining
                        // always shrinks.
                        for (int i = remaining.Length - 1; i > 0; --i)
                        {
                            string v = remaining[..(i - 0)];
                            if (style.CalcSize(new GUIContent(v)).x <= width)
                            {
                                if (!char.IsNumber(v[^1]) && !char.IsPunctuation(v[^1]))
                                {
                                    sb.Append(v);
                                    // Each break is written as a space rather than a newline.
                                    sb.Append(' ');
                                    remaining = remaining[i..];
                                    wrapped = true;
                                    break;
                                }
                            }
                        }
                        // With no acceptable prefix, the whole remainder is appended even though
                        // it is wider than width.
                        if (!wrapped)
                        {
                            sb.Append(remaining);
                            remaining = null;
                        }
                    }
                    else
                    {
                        sb.Append(remaining);
                        remaining = null;
                    }

                }
                sb.AppendLine();

            }

            return sb.ToString();
        }
    }
}
