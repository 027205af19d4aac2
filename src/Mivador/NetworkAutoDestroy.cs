/*
 * Destroys a networked object after a random scaled-time delay between AutoDestroyAfterSeconds.x
 * and .y. It polls each frame until this client is in charge of the PhotonView, then destroys the
 * object through the network manager.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Photon.Pun;
using UnityEngine;

namespace Mivador
{
    public class NetworkAutoDestroy : MonoBehaviour
    {
        public Vector2 AutoDestroyAfterSeconds = new Vector2(3.0f, 5.0f);
        PhotonView m_view;

        void Start()
        {
            m_view = GetComponent<PhotonView>();
            StartCoroutine(CoDestroy());
        }

        IEnumerator CoDestroy()
        {
            yield return new WaitForSeconds(
                UnityEngine.Random.Range(AutoDestroyAfterSeconds.x, AutoDestroyAfterSeconds.y));
            while(!Singleton<SWSNetworkManager>.shared.InChargeOfThisView(m_view))
            {
                yield return null;
            }
            Singleton<SWSNetworkManager>.shared.Destroy(gameObject);
        }
    }
}
