/*
 * Swings the bridge about its local X axis from 0 to rotateDigree degrees over deployTime seconds,
 * following deploy, and exposes progress in bridgeStateNow. Changes to deploy are sent to other
 * clients when the parent tower is in charge of this view.
 */
using Mivador;
using Mivador.Unit;
using UnityEngine;

public class SiegeTowerBridgeController : MonoBehaviour
{
    float percent = 0;
    public bool deploy
    {
        get
        {
            return (bool)m_deploy;
        }
        set
        {
            m_deploy.Value = value;
        }
    }
    MivadorValueChangedNotifyBool m_deploy = new MivadorValueChangedNotifyBool();
    public int bridgeStateNow;

    TroopUnitSiegeTowerForAbility m_tu;
    void Awake()
    {
        m_tu = GetComponentInParent<TroopUnitSiegeTowerForAbility>();
        m_deploy.OnValueChanged += (pre, cur) =>
        {
            if ( null != m_tu && m_tu.InChargeOfThisView )
            {
                m_tu.PunSetOthersSiegeTowerDeployStatus(cur);
            }
        };
    }
    public float rotateDigree = 90F;
    public float deployTime = 2F;

    void Update()
    {
        if(percent == 0 && !deploy || percent == 1 && deploy)
        {
            return;
        }
        if(deploy)
        {
            // Clamped so percent lands exactly on 1 (or 0 below), which lets the early return at
            // the top stop updates. For example, with deployTime 2 and a 0.5 s frame, percent
            // rises by 0.25.
            percent = percent + Time.deltaTime / deployTime > 1 ? 1 : percent + Time.deltaTime / deployTime;
            
        }
        else
        {
            percent = percent - Time.deltaTime / deployTime < 0 ? 0 : percent - Time.deltaTime / deployTime;
        }
        transform.localEulerAngles = Vector3.right * percent * rotateDigree;
        if(percent == 0)
        {
            // bridgeStateNow becomes 0 when fully retracted, 1 while deploying, 2 while retracting
            // and 3 when fully deployed.
            bridgeStateNow = 0;
            return;
        }
        if(percent != 1)
        {
            bridgeStateNow = deploy ? 1 : 2;
            return;
        }
        if(percent == 1)
        {
            bridgeStateNow = 3;
        }
    }
}
