/*
 * Relays six named attack phases to matching Action callbacks, so other components subscribe by
 * assigning delegates and the phases can be fired by calling the public methods by name. Each
 * relay logs its phase name when debugging is enabled and skips a null callback.
 */
using UnityEngine;
using System;
using UnityEngine.AI;
using Mivador;

public class UnitAnimationSteadyAttackEvent : MonoBehaviour
{
    public float PreAttackAgentSpeedFix;
    public float SteadyAgentSpeedFix;

    public Action OnAttackTrigger;
    public Action OnPreAttack;
    public Action OnSteady;
    public Action OnAttack;
    public Action OnAfterAttack;
    public Action OnAttackEnd;

    [SerializeField] bool EnableDebugging = false;

    public void AttackTrigger()
    {
        DebugText("AttackTrigger");
        if (OnAttackTrigger != null)
        {
            OnAttackTrigger.Invoke();
        }
    }

    public void PreAttack()
    {
        DebugText("PreAttack");
        if (OnPreAttack != null)
        {
            OnPreAttack.Invoke();
        }
    }

    public void Steady()
    {
        DebugText("Steady");
        if (OnSteady != null)
        {
            OnSteady.Invoke();
        }
    }

    public void Attack()
    {
        DebugText("Attack");
        if (OnAttack != null)
        {
            OnAttack.Invoke();
        }
    }

    public void AfterAttack()
    {
        DebugText("AfterAttack");
        if (OnAfterAttack != null)
        {
            OnAfterAttack.Invoke();
        }
    }

    public void AttackEnd()
    {
        DebugText("AttackEnd");
        if (OnAttackEnd != null)
        {
            OnAttackEnd.Invoke();
        }
    }

    /// <summary>
    /// Replaces every callback with an empty lambda rather than null, dropping all subscribers
    /// while later calls still do nothing.
    /// </summary>
    public void RestAnimationSetting()
    {
        OnAttackTrigger = () => { };
        OnPreAttack = () => { };
        OnSteady = () => { };
        OnAttack = () => { };
        OnAfterAttack = () => { };
        OnAttackEnd = () => { };
    }

    private void OnDestroy()
    {
        // Runs on destroy so this component no longer holds references to its subscribers.
        RestAnimationSetting();
    }
    public void DebugText(string debug_text)
    {
        if (EnableDebugging)
        {
            Debug.Log(debug_text);
        }
    }
}
