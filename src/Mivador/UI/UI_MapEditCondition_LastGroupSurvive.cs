/*
 * Condition panel that adds nothing to the base and has no parameters to edit.
 */
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.UI
{
    public class UI_MapEditCondition_LastGroupSurvive : UI_MapEditCondition_Base
    {
    }
}
