/*
 * Announces each flag-bearer through a static event once base start-up has run.
 */
using UnityEngine;

namespace Mivador.Unit {
    public class TroopUnit_FlagMan : TroopUnit {
        public static System.Action<TroopUnit> OnFlagmanSpawned;
        protected override void Start() {
            base.Start();
            OnFlagmanSpawned?.Invoke(this);
        }
    }
}
