using System.Collections;
using Photon.Pun;
using System;
using UnityEngine;

namespace Mivador {
/// <summary>
/// A networked fire bottle. On the owning side, touching a Ground-layer trigger shows the fire
/// effect on every client through an RPC, or directly in single player, then plays a hit sound,
/// hides the bottle and destroys the networked object two seconds later. Copies owned by other
/// clients lose their colliders and rigidbodies in Awake. The fire child is detached, placed just
/// above the ground and destroyed after ten seconds. A bottle that falls below y -10 is destroyed.
/// </summary>
public class Molotov : MonoBehaviour
{
    [SerializeField]
    GameObject Fire;

    [NonSerialized]
    private PhotonView m_view;

    private void Awake()
    {
        m_view = GetComponent<PhotonView>();

        // Remote copies get no physics or trigger contacts of their own.
        if (!this.IsMine())
        {
            Collider[] _coll = GetComponentsInChildren<Collider>(true);
            if (!_coll.IsNullOrEmpty())
            {
                foreach (var collider in _coll)
                {
                    collider.enabled = false;
                }
            }
            
            Rigidbody[] _rbs = GetComponentsInChildren<Rigidbody>(true);
            if (_rbs != null)
            {
                foreach (var comp in _rbs)
                {
                    Destroy(comp);
                }
            }
        }
    }

    /// <summary>
    /// Single player, or an object without a PhotonView, counts as owned, so offline bottles run
    /// the full logic.
    /// </summary>
    private bool IsMine()
    {
        if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
        {
            return true;
        }

        if (null == m_view)
        {
            return true;
        }
        
        return m_view.IsMine;
    }

    void Update()
    {
        // Removes bottles that have fallen out of the level.
        if (transform.position.y < -10.0f)
        {
            Singleton<SWSNetworkManager>.shared.Destroy(gameObject);
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (!IsMine())
        {
            return;
        }
        
        if (other.gameObject.layer != LayerMask.NameToLayer("Ground"))
        {
            return;
        }

        if (null != Fire)
        {
            PunMolotovShowVisualEffect(transform.position);
        }
        
        AudioMgr.CriPlay3DSound(gameObject,"Unit_Global","Unit_Global_Firebottle_Hit");
        
        // Hiding the bottle stops its Update and further triggers. The delayed destroy runs on
        // CoroutineUtil because a coroutine cannot run on this now inactive object.
        this.gameObject.SetActive(false);
        Singleton<CoroutineUtil>.shared.StartCoroutine(CoDestroyGameobjct());
    }

    private IEnumerator CoDestroyGameobjct() 
    {
        yield return new WaitForSecondsRealtime(2f);

        if (null != this.gameObject)
        {
            Singleton<SWSNetworkManager>.shared.Destroy(this.gameObject);
        }
    }

    public void PunMolotovShowVisualEffect(Vector3 worldPos, RpcTarget target = RpcTarget.All)
    {
        if (!IsMine())
        {
            return;
        }
        
        if (Singleton<SWSNetworkManager>.shared.IsSinglePlayer)
        {
            // In single player the RPC body is called locally and no Photon message is sent.
            PunRPCMolotovShowVisualEffect(this.transform.position);
            return;
        }
        
        if(null != m_view)
        {
            m_view.RPC("PunRPCMolotovShowVisualEffect", target, worldPos);
        }
    }

    [PunRPC]
    public void PunRPCMolotovShowVisualEffect(Vector3 worldPos)
    {
        if (null != this.gameObject)
        {
            this.gameObject.SetActive(false);
        }

        if(null != Fire)
        {
            var ground3 = GameUtility.NormalizePositionV3(worldPos);
            // The fire is detached first; as a child of the hidden bottle it could not show.
            this.Fire.transform.SetParent(null);
            // The fire is snapped to 0.2 above the ground only when the impact is within 1 unit of
            // ground height, for example a hit at y 5.4 over ground at 5.0 puts it at 5.2.
            // Otherwise the fire keeps the position it had as a child.
            if (Mathf.Abs(worldPos.y - ground3.y) < 1.0f)
            {
                var choicePos = worldPos;
                choicePos.y = ground3.y + 0.2f;
                this.Fire.transform.position = choicePos;
            }
            this.Fire.SetActive(true);

            var audio = AudioMgr.CriPlay3DSound(Fire,"Unit_Global","Unit_Global_Catchfire_Ground");

            // The fire object lasts 10 seconds and its sound is stopped at 9, before the object
            // goes.
            UnityEngine.Object.Destroy(Fire, 10.0f);
            Singleton<CoroutineUtil>.shared.StartCoroutine(AudioMgr.CoStop3DSound(audio, 9f));
        }
    }
}

} // Mivador
