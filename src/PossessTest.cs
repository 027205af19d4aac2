/*
 * A debug panel for the unit currently possessed through the possess controller. Backquote toggles
 * the canvas. While a unit is possessed, the panel text is rebuilt every frame, and J, K and L
 * damage the unit, knock it down or back, or set chaos on it. The cached unit references are
 * refreshed whenever the possessed unit changes.
 */
using Mivador;
using Mivador.Unit;
using LORVIRA;
using UnityEngine;
using UnityEngine.UI;

public class PossessTest : MonoBehaviour
{
    [Header("伤害测试参数")]
    public float Damage = 1;
    public float KnockDownRatio = 10;
    public bool ForceKnockDown = false;
    public bool ForceKnockBack = false;
    public float KnockDownTime = 1.0f;
    public float KnockBackTime = 0.2f;

    [Header("Component References")]
    public TroopUnit FakeAttackerUnit;
    public Canvas PossessTestCanvas;
    public RectTransform Rect_InfoTextLayoutGroup;
    public Text Text_PossessUnitInfoText;
    public RectTransform Rect_PossessUnitInfoText;

    [Header("Runtime Parameters")]
    public TroopUnit PossessUnitRef;
    public TroopUnitBattleBase PossessUnitBattleRef;

    protected bool GetPossessUnitRef()
    {
        if (CurrentBaseT<PossessController>.current.IsPossess == false)
            return false;
        if (CurrentBaseT<PossessController>.current.PossessUnit == PossessUnitRef)
            return true;
        PossessUnitRef = CurrentBaseT<PossessController>.current.PossessUnit;
        PossessUnitBattleRef = CurrentBaseT<PossessController>.current.PossessUnitBattle;
        return true;
    }    

    protected void SwitchTestCanvas()
    {
        PossessTestCanvas.enabled = !PossessTestCanvas.enabled;
    }

    protected void DamagePossessUnit()
    {
        if(!GetPossessUnitRef())
            return;
        PossessUnitRef.TakeDamage(Damage, transform, DamageTypeEnum.NONE);
    }

    protected void KnockDownPossessUnit()
    {
        if (!GetPossessUnitRef())
            return;
        // The hit direction is the unit's backward vector and the force is the grid's x size.
        // ForceKnockDown takes precedence over ForceKnockBack, and with neither set nothing
        // happens.
        Vector3 hitDir = PossessUnitRef.transform.forward * -1;
        float hitForce = GameUtility.GridSize.x;
        if(ForceKnockDown)
            PossessUnitRef.PunKnockDownUnit(hitDir, hitForce, KnockDownTime, true);
        else if(ForceKnockBack)
            PossessUnitRef.PunKnockBack(hitDir, hitForce, KnockBackTime, true);
    }

    protected void ChaosPossessUnit()
    {
        if (!GetPossessUnitRef())
            return;
        PossessUnitRef.Chaos = true;
    }

    protected void RefreshUI()
    {
        // Shows the knock-down flags, the battle component's active and enabled state, the chaos
        // flag and the aim status. It then adds one line per entry of the animation speed
        // dictionary.
        Text_PossessUnitInfoText.text = $"Knock Down Status: {PossessUnitRef.IsKnockDownStatus}\n" +
            $"Is KnockDown Status: {PossessUnitRef.IsInKnockDownStatus}\n" +
            $"Unit Battle: \n \t GameObject Active Status: {PossessUnitBattleRef.gameObject.activeSelf} \n \t Enable Stauts: {PossessUnitBattleRef.enabled}\n" +
            $"Chaos Status: {PossessUnitRef.Chaos}\n" +
            $"Possess Aiming Status: {PossessUnitBattleRef.AimStatus.ToString()}\n";
        var dic = PossessUnitRef._anim.GetSpeed();
        string speedData = string.Empty;
        foreach(var key in dic.Keys)
        {
            speedData += $"{key} {dic[key]} \n";
        }
        Text_PossessUnitInfoText.text += $"Animation Speed Data: \n {speedData}";
        // The text rect is rebuilt before its layout group so that the group lays out with the new
        // text size.
        LayoutRebuilder.ForceRebuildLayoutImmediate(Rect_PossessUnitInfoText);
        LayoutRebuilder.ForceRebuildLayoutImmediate(Rect_InfoTextLayoutGroup);
    }

    void Update()
    {
        // The canvas toggle works even when nothing is possessed.
        if(Input.GetKeyDown(KeyCode.BackQuote))
        {
            SwitchTestCanvas();
        }

        if (CurrentBaseT<PossessController>.current.IsPossess == false)
            return;

        if (CurrentBaseT<PossessController>.current.IsPossess)
        {
            GetPossessUnitRef();
            RefreshUI();
        }

        if (Input.GetKeyDown(KeyCode.J))
        {
            DamagePossessUnit();
        }

        if (Input.GetKeyDown(KeyCode.K))
        {
            KnockDownPossessUnit();
        }
        

        if (Input.GetKeyDown(KeyCode.L))
        {
            ChaosPossessUnit();
        }
    }

   

}
