/*
 * Names four checklist animation states as string constants: start, loop, complete and over.
 */
using Mivador.Unit;
using UnityEngine;

public class CheckListData
{
    public const string StartAnim = "Start";
    public const string LoopAnim = "Loop";
    public const string CompleteAnim = "Complete";
    public const string OverAnim = "Over";
}
