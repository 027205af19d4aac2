/*
 * Drives a catapult aiming reticle with a range circle, animated rings and an arc line. Each
 * LateUpdate, unless the pointer is over UI, a mouse raycast onto the Default and Ground layers is
 * clamped horizontally to AttackRange around Origin. The reticle moves to that point, the rings
 * are scrubbed by the distance, and a left click raises OnFire with the ground point. The arc from
 * Origin to the reticle and the circle's position are refreshed in the same pass. Callers set
 * Origin, AttackRange, RadiusRange and OffsetY, and enabling or disabling the component turns the
 * screen-dim message on or off.
 */
using CurveLib.Curves;
using Mivador;
using Mivador.UI;
using System;
using UnityEngine;
using UnityEngine.EventSystems;

namespace LORVIRA {
    /// <summary>
    /// 抛石机射击用瞄準控制脚本
    /// </summary>
    [DisallowMultipleComponent]
    public class CatapultAimController : MonoBehaviour {
        [SerializeField]
        private Vector2 range = new Vector2(3, 6); // 最小、最大射程
        [SerializeField]
        private Animator midRing;
        [SerializeField]
        private Animator outRing;
        [SerializeField]
        private string animName = "Take001";
        [SerializeField]
        private float midRotateSpeed = 5; // 中环旋转速度
        [SerializeField]
        private LineRenderer line;
        [SerializeField]
        private float curveY = 2;
        [SerializeField]
        private int curveDivision = 5;
        [SerializeField]
        [Range(0.01f, 0.5f)]
        private float bezierCoeff = .3f;
        [SerializeField]
        private GameObject rangePrefab;
        [SerializeField]
        private float attackRange = 15f;

        public float OffsetY { get; set; }

        public Vector3 Origin { get; set; }
        public Vector2 AttackRange { get; set; }
        public Vector2 RadiusRange { get; set; }

        public event Action<Vector3> OnFire;

        public Vector3 Pos => lastPos;

        private int mask;
        private Transform circle;
        private Vector3 lastPos;

        private void Awake() {
            mask = LayerMask.GetMask("Default", "Ground");

            // The range circle is a child instance whose AimDragHandler is removed, and LateUpdate
            // positions it at Origin instead. Its cube is scaled to the diameter, so an
            // attackRange of 15 gives 30.
            var inst = Instantiate(rangePrefab, transform);
            circle = inst.transform;

            var handler = inst.GetComponent<Mobile.AimDragHandler>();
            if (handler) {
                Destroy(handler);
            }

            var cube = circle.Find("Cube");
            if (cube) {
                cube.localScale = attackRange * 2 * Vector3.one;
            }
        }

        private void OnEnable() {
            // Seeds lastPos one unit ahead, so Pos and a missed raycast have a value before the
            // first hit.
            lastPos = transform.position + transform.forward;

            MessageCenter.shared.SendMessage("WM.YSY.DIMSCREEN", true);
        }

        private void LateUpdate() {
            if (EventSystem.current.IsPointerOverGameObject() || UI_CanvasPointingDetect.IsPointerOverUIObject()) {
                return;
            }

            if (Input.mousePresent || Input.touchCount == 1) { // 移动/触摸状态存在不进入拖拽状态的遗留问题
                UpdateAim();
                // On touch devices the camera pans when the reticle nears the screen edge.
                if (Input.touchSupported) {
                    var screenPosition = Camera.main.WorldToScreenPoint(transform.position);
                    Mivador.Core.SelectTargetIndicator.PanCameraNearScreenEdge(screenPosition);
                }
            }

            UpdateLine();
            circle.position = Origin;
            midRing.transform.Rotate(0, midRotateSpeed * Time.deltaTime, 0);
        }

        private void UpdateLine() {
            var start = Origin + Vector3.up;
            var end = transform.position;
            // Example with Origin (0,0,0), reticle (10,0,0), bezierCoeff .3 and curveY 2: start is
            // (0,1,0), mid1 (3,2.7,0) and mid2 (7,2.3,0), so the arc rises above the straight
            // line.
            var mid1 = Vector3.Lerp(start, end, bezierCoeff);
            var mid2 = Vector3.Lerp(start, end, 1 - bezierCoeff);
            mid1.y += curveY;
            mid2.y += curveY;

            // Points run from the reticle back to the launch point, and the line's point count
            // follows whatever GetPoints returns.
            var bezier = new CubicBezierCurve(end, mid2, mid1, start);

            var posList = bezier.GetPoints(curveDivision);
            line.positionCount = posList.Length;
            line.SetPositions(posList);
        }

        // 更新手盾瞄準情况
        private void UpdateAim() {
            // ClampMousePosition returns true on every path, so this block runs on each call.
            if (ClampMousePosition(out var pos, out var distance)) {
                UpdateRing(distance);

                // Only the visible reticle is lifted by OffsetY; OnFire and lastPos get the ground
                // point.
                transform.position = pos + Vector3.up * OffsetY;

                if (Input.GetMouseButtonDown(0)) {
                    OnFire?.Invoke(pos);
                }

                lastPos = pos;
            }
        }

        //移动假动画
        private void UpdateRing(float distance) {
            // animTime is the distance's 0..1 place within AttackRange, clamped to bounds that map
            // 2 and RadiusRange.y onto the scale of the range field. With range (3,6) and
            // RadiusRange.y 5, minTime is -1/3 and maxTime is 2/3, so an animTime of 0.9 plays at
            // 2/3.
            float animTime = Mathf.InverseLerp(AttackRange.x, AttackRange.y, distance);
            float realRange = range.y - range.x;
            float minTime = (2 - range.x) / realRange;
            float maxTime = (RadiusRange.y - range.x) / realRange;
            float time = Mathf.Clamp(animTime, minTime, maxTime);

            midRing.Play(animName, 0, time);
            outRing.Play(animName, 0, time);
        }

        private bool ClampMousePosition(out Vector3 pos, out float distance) {
            // A ray that hits nothing keeps the last point.
            pos = lastPos;
            //射线筛选指定层，锁定交点
            Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if (Physics.Raycast(ray, out var hit, Camera.main.farClipPlane, mask)) {
                pos = hit.point;
            }

            var oldY = pos.y;
            // Only horizontal distance from Origin is measured. Example: Origin (0,0,0),
            // AttackRange (2,10) and a hit at (12,1,0) give distance 10 and pos (10,1,0), keeping
            // the hit height. A point exactly at Origin has a zero normalized direction and snaps
            // to Origin.
            var direction = pos - Origin;
            direction.y = 0;
            var mag = Vector3.Magnitude(direction);
            var min = AttackRange.x;
            var max = AttackRange.y;
            distance = Mathf.Clamp(mag, min, max);
            if (mag >= min && mag <= max) {
                return true;
            } else {
                pos = Origin + distance * direction.normalized;
                pos.y = oldY;
                return true;
            }
        }

        private void OnDisable() {
            MessageCenter.shared.SendMessage("WM.YSY.DIMSCREEN", false);
        }
    }
}
