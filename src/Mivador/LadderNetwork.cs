/*
 * Attaches a network-spawned ladder to a building's attacher. An RPC receives a building's
 * PhotonView id and an attacher index. It links the ladder found in this object's children to that
 * attacher in both directions and initialises it. It then registers the ladder as a fake
 * attachment on whatever fallable building lies one tile below the attacher's bottom.
 */
using UnityEngine;
using Photon.Pun;

using Mivador.Building;
using Mivador.Unit;

namespace Mivador
{
    public class LadderNetwork : MonoBehaviour
    {
        public static void AddFakeAttach(BuildingAttacher attacher, IBuildingAttachment attachment)
        {
            if (null == attacher || null == attachment) return;

            if (null == attacher.BottomAttachTransform)
                return;

            // The probe point is one tile height below the attacher's bottom.
            var hit_pos = attacher.BottomAttachTransform.position - Vector3.up * GameUtility.GridSize.y;

            IBuildingCanFallDown b = Singleton<BuildingCanFallDownMgr>.shared.GetBuildingAtPos(hit_pos);
            if (null != b&& null!= b.transform)
            {
                var building = b.transform.GetComponentInParent<TroopUnitBuilding>();
                if (null != building)
                {
                    building.AddFakeAttach(attachment);
                }
            }
        }

        [PunRPC]
        public void PunLadderNetwork_Init(int viewID, int attacherIndex)
        {
            try
            {
                // Failures such as an unknown view id or a missing attacher are swallowed, so the
                // ladder just stays unattached. The link is set in both directions before Init,
                // and the fake attachment is added after it.
                var building = PhotonView.Find(viewID).GetComponent<TroopUnitBuilding>();
                var attacher = building.GetAttacherByIndex(attacherIndex);

                if (null != attacher)
                {
                    // attacher
                    var ladder = GetComponentInChildren<LadderSimple>();
                    if (ladder != null)
                    {
                        attacher.Attachment = ladder.transform;
                        ladder.Attacher = attacher;

                        ladder.Init();

                        AddFakeAttach(attacher, ladder);
                    }

                }
            }
            catch { }
        }

        [PunRPC]
        public void PunLadderNetwork_Init_Reverse(int viewID, int attacherIndex)
        {
            try
            {
                // The same sequence as the RPC above, for the reverse ladder component.
                var building = PhotonView.Find(viewID).GetComponent<TroopUnitBuilding>();
                var attacher = building.GetAttacherByIndex(attacherIndex);

                if (null != attacher)
                {
                    // attacher
                    var ladder = GetComponentInChildren<LadderSimpleReverse>();
                    if (ladder != null)
                    {
                        attacher.Attachment = ladder.transform;
                        ladder.Attacher = attacher;

                        ladder.Init();

                        AddFakeAttach(attacher, ladder);
                    }

                }
            }
            catch
            {
            }
        }
    }
}
