/*
 * Giant melee unit type that adds nothing to TroopUnitMelee.
 */
using Photon.Pun;
using Unity;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace Mivador.Unit
{
    public class TroopUnitHunk : TroopUnitMelee
    {

	}
}
