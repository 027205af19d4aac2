/*
 * Nested string-to-string-to-int dictionary that holds how many of each market good remain. It is
 * registered with Photon as custom type 2, so it can be sent as a networked scene value, and it
 * travels as compressed JSON.
 */
using LORVIRA.UI;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Mivador.UI;
using Mivador.Unit;
namespace Mivador
{
    [Serializable]
    public class DictGoodsRemain : SerializationDictionary<string, SerializationDictionaryStringInt>
    {
        static DictGoodsRemain()
        {
            // Runs once, the first time the type is used. Code 2 must not clash with other
            // registered types, such as the resource item's code 1.
            ExitGames.Client.Photon.PhotonPeer.RegisterType(typeof(DictGoodsRemain), 2, Serialize, Deserialize);
        }
        static byte[] Serialize(object customObject)
        {
            // Any failure in JSON conversion or compression is swallowed, and null is returned
            // instead.
            try
            {
                return ZipUtil.CompressString2Bytes(JsonUtility.ToJson(customObject));
            }
            catch
            {
            }
            return null; ;
        }

        static object Deserialize(byte[] serializedCustomObject)
        {
            try
            {
                return JsonUtility.FromJson<DictGoodsRemain>(ZipUtil.DecompressBytes2String(serializedCustomObject));
            }
            catch
            {
            }
            return null;
        }
    }
}
