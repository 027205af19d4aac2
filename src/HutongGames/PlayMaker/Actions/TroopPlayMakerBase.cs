/*
 * Shared base for troop actions. OnEnter resolves the Troop component on the chosen GameObject,
 * and subclasses issue a command and keep its ID in lastCommand. CheckIsFinished, called from
 * their OnUpdate, ends the state in any of these cases: waiting is off, the troop is missing, the
 * troop has moved on to another command, or the command reports it is finished.
 */
namespace HutongGames.PlayMaker.Actions
{

    using Mivador.Unit;

    public abstract class TroopPlayMakerBase : FsmStateAction
    {
        [Tooltip("接收指令的部队 \n Troop that will execute the command")]
        public FsmOwnerDefault GameObjectTroopSelected;

        public bool WaitForEnd = true; // 是否等待该指令完成再退出FSM state;

        protected Troop TroopSelected = null;
        protected string lastCommand;
        public override void OnEnter()
        {
            // The null-conditional chain leaves TroopSelected null when the FSM, the target or the
            // component is missing.
            TroopSelected = Fsm?.GetOwnerDefaultTarget(GameObjectTroopSelected)?.GetComponent<Troop>();

        }

        protected void CheckIsFinished()
        {
            // 检查命令是否完成
            // 该指令不需要等待执行完毕，直接退出FSM state
            if (!WaitForEnd)
            {
                Finish();
                return;
            }

            // 需要等待指令执行完毕

            // 部队为空， 直接退出
            if (TroopSelected == null)
            {
                Finish();
                return;
            }

            bool isCommandFinished = TroopSelected.IsCommandFinished;

            // A different command ID means another order replaced this one, so the state stops
            // waiting for it.
            if (lastCommand != TroopSelected.TroopCommand.CommandID || isCommandFinished )
            {
                Finish();

                // A finished command is reset to NONE with an empty ID only if it is still this
                // action's command. This way a newer command is never wiped.
                if (lastCommand == TroopSelected.TroopCommand.CommandID && isCommandFinished )
                {
                    TroopSelected.TroopCommand.Command = TroopCommandEnum.NONE;
                    TroopSelected.TroopCommand.CommandID = string.Empty;
                }
            }
        }

        public override string ErrorCheck()
        {
            Troop troop = null;

            // 本地调用未指定 GameObjectTroopSelected 对象
            if (GameObjectTroopSelected.OwnerOption == OwnerDefaultOption.UseOwner)
            {
                troop = Owner.GetComponent<Troop>(); //注意：尚未执行初始化，Awake不执行
            }
            else
            {
                // A target bound to a variable can't be checked in the editor, so no error is
                // reported for it.
                if (GameObjectTroopSelected.GameObject.UseVariable)
                {
                    return string.Empty;
                }

                // Troop组件在FSM中指定
                if (GameObjectTroopSelected.GameObject != null && GameObjectTroopSelected.GameObject.Value != null)
                {
                    troop = GameObjectTroopSelected.GameObject.Value.GetComponent<Mivador.Unit.Troop>();
                }
            }

            if (troop == null)
            {
                return "GameObjectTroopSelected 对象没有 Troop 组件.\n GameObjectTroopSelected does not contain a Troop Component";
            }

            return string.Empty;
        }
    }
}
