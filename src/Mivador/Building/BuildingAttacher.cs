/*
 * Marks a building piece with a top and a bottom attach point and registers it in
 * BuildingAttacherMgr when Start runs. The key comes from where those two points are right now.
 * Other code can then find the piece by its attach positions. When the component is disabled it
 * releases any object in Attachment through IBuildingAttachment.OnDetach. When destroyed it
 * removes its registry entry. GetRelativeDir sorts the piece into one of four compass directions
 * as seen from a reference transform.
 */
using System;
using UnityEngine;
using Mivador.Unit;

namespace Mivador.Building
{
    /// <summary>
    /// 建筑挂载器
    /// </summary>
    public class BuildingAttacher : MonoBehaviour
    {
        //顶部挂载点
        [Header("顶部连接点")]
        public Transform TopAttachTransform;
        //底部挂载点
        [Header("底部连接点")]
        public Transform BottomAttachTransform;

        //挂载点对象节点（仅手动挂载时才需配置）
        [Header("挂载点占用对象（仅手动挂载时才需配置）")]
        public Transform Attachment;

        //绑定的梯子（延迟删除，避免重复创建）
        [HideInInspector]
        public GameObject ReservedForLadder;

        //对象索引
        [NonSerialized]
        public int Index;
        void Start()
        {
            //加入搜索工具
            RegisteAttacherr();
        }

        /// <summary>
        /// The entry is stored under the key computed at this moment, so it must be registered
        /// again after the attach points move.
        /// </summary>
        public void RegisteAttacherr()
        {
            Singleton<BuildingAttacherMgr>.shared.Register(GetKey(), this);
        }
        /// <summary>
        /// GetKey is computed again here, so this removes the entry only if the attach points are
        /// where they were at registration.
        /// </summary>
        public void UnRegisterAttacher()
        {
            Singleton<BuildingAttacherMgr>.shared.UnRegister(GetKey());
        }

        /// <summary>
        /// The first element comes from the bottom point and the second from the top point. Each
        /// position is scaled by 100 and truncated toward zero. For example (1.234, 0, 2.5) gives
        /// (123, 0, 250). A missing transform gives (0, 0, 0).
        /// </summary>
        public (Vector3Int, Vector3Int) GetKey()
        {
            Vector3 topPos = BottomAttachTransform == null ? Vector3.zero : BottomAttachTransform.position * 100;
            Vector3Int bottomKey = new Vector3Int((int)topPos.x, (int)topPos.y, (int)topPos.z);

            Vector3 downPos = TopAttachTransform == null ? Vector3.zero : TopAttachTransform.position * 100;
            Vector3Int topKey = new Vector3Int((int)downPos.x, (int)downPos.y, (int)downPos.z);

            return (bottomKey, topKey);
        }

        //获取对象相对于参考对像的方向
        public int GetRelativeDir(Transform refTrans)
        {
            // Positions go through x0z before any distances are measured.
            Vector3 refPos = refTrans.position.x0z();
            Vector3 attachPos = transform.position.x0z();
            // The comparison starts from the object's own position. Each attach point below
            // replaces it only if that point is strictly farther from refPos.
            float dis = Vector3.Distance(refPos, attachPos);

            //获取最远挂载点进行比较
            if(TopAttachTransform!=null)
            {
                float dis2 = Vector3.Distance(refPos, TopAttachTransform.position.x0z());
                if(dis2> dis)
                {
                    dis = dis2;
                    attachPos = TopAttachTransform.position.x0z();
                }
            }
            if (BottomAttachTransform != null)
            {
                float dis2 = Vector3.Distance(refPos, BottomAttachTransform.position.x0z());
                if (dis2 > dis)
                {
                    dis = dis2;
                    attachPos = BottomAttachTransform.position.x0z();
                }
            }

            //获取方向向量
            Vector3 dir = attachPos - refPos;

            //根据横纵向量判断让返回方向
            if (Mathf.Abs(dir.x) > Mathf.Abs(dir.z))
            {
                if (dir.x > 0)
                    return (int)LORVIRA.LocationEnum.East;
                else
                    return (int)LORVIRA.LocationEnum.West;
            }
            else
            {
                if (dir.z > 0)
                    return (int)LORVIRA.LocationEnum.North;
                else
                    return (int)LORVIRA.LocationEnum.South;
            }
        }

        public void Detach()
        {
            if (Attachment == null)
                return;

            IBuildingAttachment building = Attachment.GetComponentInChildren<IBuildingAttachment>();
            if (building != null)
            {
                // OnDetach runs only when no GameServiceMgr is current or the game has started.
                // Either way, Attachment is cleared below.
                if (null == CurrentBaseT<GameServiceMgr>.current || CurrentBaseT<GameServiceMgr>.current.bGameStart)
                {
                    building.OnDetach(gameObject);
                }
            }

            Attachment = null;
        }

        void OnDisable()
        {
            //防止使用DestroyImmediate删除当前对象时，由于没有调用此函数引起的内存泄露
            Detach();
        }

        void OnDestroy()
        {
            // This runs before the transforms are set to null, because GetKey reads them to
            // rebuild the key.
            Singleton<BuildingAttacherMgr>.shared.UnRegister(GetKey());

            TopAttachTransform = null;
            BottomAttachTransform = null;
        }

        public void OnDrawGizmosSelected()
        {
            if (TopAttachTransform != null && BottomAttachTransform != null)
            {
                Gizmos.color = Color.yellow;
                Gizmos.DrawCube(TopAttachTransform.position, Vector3.one * 0.2f);
                Gizmos.color = Color.green;
                Gizmos.DrawCube(BottomAttachTransform.position, Vector3.one * 0.2f);

                // The line is drawn in green, which is the color left over from the bottom cube.
                Gizmos.DrawLine(BottomAttachTransform.position, TopAttachTransform.position);
            }
        }
    }
}
