using Photon.Pun;
using Unity.VisualScripting;

using static UnityEngine.UI.GridLayoutGroup;

/// <summary>
/// Visual script node that puts the passenger troop into the siege tower when the flow runs.
/// </summary>
[UnitCategory("攻城器操作")]
[UnitTitle("进入井栏")]
[TypeIcon(typeof(IUnit))]
public class BlotSiegeTower : BoltCustomSimpleUnit
{
    /// <summary>
    /// 要进入器械的乘客部队
    /// </summary>
    [DoNotSerialize]
    [PortLabel("乘客部队")]// 乘客部队
    public ValueInput PassengerTroop { get; private set; }

    /// <summary>
    /// 攻城器单位
    /// </summary>
    [DoNotSerialize] // No need to serialize ports. // 不需要序列化端口
    [PortLabel("攻城器单位")]
    public ValueInput SiegeTower { get; private set; }

    /// <summary>
    /// 输出(绑定当前部队)
    /// </summary>
    [DoNotSerialize] // No need to serialize ports. // 不需要序列化端口
    [PortLabel("部队 (Troop)")]// 部队
    public ValueOutput TroopOutPut { get; private set; } // The result output port. // 结果输出端口

    /// <summary>
    /// 目标区域的绝对位置点
    /// </summary>
    [DoNotSerialize]
    [PortLabel("")]
    public ValueOutput DestinyPosition { get; private set; }

    protected override void CustomDefinition()
    {
        // Define ports.
        PassengerTroop = ValueInput<Troop>(nameof(PassengerTroop)); // 要进入器械的乘客部队
        SiegeTower = ValueInput<TroopUnitSiegeTowerForAbility>(nameof(SiegeTower));

        // Output is the tower's world position; it fails if the tower input is null.
        DestinyPosition = ValueOutput(nameof(DestinyPosition)
            , (flow) =>
            {
                return flow.GetValue<TroopUnitSiegeTowerForAbility>(SiegeTower).transform.position;
            });

        // Passes the passenger troop through so later nodes can keep acting on it.
        TroopOutPut = ValueOutput(nameof(TroopOutPut), flow => BoltUtil.GetTroop(flow, PassengerTroop));
    }

    protected override void DoAction(Flow flow)
    {
        var troop = flow.GetValue<Troop>(PassengerTroop); // 获取输入端口的Troop
        var siegeTower = flow.GetValue<TroopUnitSiegeTowerForAbility>(SiegeTower);
        // Assumes both inputs are set; no null check is done here.
        siegeTower.AddPassenger(troop);
    }
}
