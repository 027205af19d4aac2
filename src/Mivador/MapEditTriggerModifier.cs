/*
 * Lets the user resize the selected trigger area in the map editor by dragging one of four corner
 * handles. A selection message sets the visualizer, copies its trigger info and places the
 * handles. Update then highlights the handle under the mouse, starts a drag on press and moves the
 * visualizer every frame while the button is held. On release it commits the edited copy through
 * TestTiledMapEdit, unless position and size are unchanged. The object stays inactive while no
 * trigger is selected.
 */
using System.Collections.Generic;
using LORVIRA;
using UnityEngine;

namespace Mivador
{
    public class MapEditTriggerModifier : MonoBehaviour
    {
        public Color ColorDefault;
        public Color ColorHighlight;


        public MapEditTriggerVisualizer Visualizer;
        public GameObject AnchorNE;
        public GameObject AnchorNW;
        public GameObject AnchorSE;
        public GameObject AnchorSW;

        /// <summary>
        /// OppositeGO and GetOffset rely on the order NE, SE, SW, NW: index plus two is the
        /// diagonal corner, and each index maps to one pair of offset signs.
        /// </summary>
        private List<GameObject> ListAnchorGO;

        private float Height;
        private bool Dragging;
        private Vector3 AnchorPos;
        private Vector3 AnchorOppositePos;

        private GameObject AnchorMouseOn;

        /// <summary>
        /// The original stays as selected and goes to UpdateTrigger beside TriggerTemp, the copy
        /// that receives the new size and position.
        /// </summary>
        public ItemTriggerInfo TriggerOriginal;
        public ItemTriggerInfo TriggerTemp;


        private void Awake()
        {
            Share<MessageCenter>.shared.Register(this, true);

            ListAnchorGO = new List<GameObject>();
            ListAnchorGO.Add(AnchorNE);
            ListAnchorGO.Add(AnchorSE);
            ListAnchorGO.Add(AnchorSW);
            ListAnchorGO.Add(AnchorNW);

            // Hidden until a selection message activates it, so Update does not run before a
            // trigger is chosen.
            gameObject.SetActive(false);
        }

        private void OnDestroy()
        {
            Share<MessageCenter>.shared.UnRegister(this, false);
        }

        private void Update()
        {
            if (Visualizer == null)
            {
                return;
            }

            Ray ray;
            RaycastHit hit;

            if (CameraController.current)
            {
                ray = CameraController.current.Cam.ScreenPointToRay(Input.mousePosition);
            }
            else
            {
                ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            }


            if (Dragging)
            {
                if (Input.GetMouseButtonUp(0))
                {
                    Dragging = false;

                    // When both center and size differ from the original by a near-zero amount,
                    // nothing is committed and both references are kept, so the same trigger can
                    // be dragged again.
                    if (Mathf.Approximately(0, (TriggerOriginal.Position - Visualizer.TriggerCenter).magnitude))
                    {
                        if (Mathf.Approximately(0, (TriggerOriginal.Size - Visualizer.TriggerSize).magnitude))
                        {
                            return;
                        }
                    }


                    TriggerTemp.Size = Visualizer.TriggerSize;
                    TriggerTemp.Position = Visualizer.TriggerCenter;

                    TestTiledMapEdit.current.UpdateTrigger(TriggerOriginal, TriggerTemp, true);

                    // After a commit both references are cleared, so no drag starts again before the
                    // next selection message.
                    TriggerOriginal = null;
                    TriggerTemp = null;

                    return;
                }

                // Intersects the mouse ray with the horizontal plane at Height: t = (origin.y -
                // Height) / direction.y, and origin - t·direction lands at y = Height. Example:
                // origin.y 10, Height 2 and direction.y -0.5 give t = -16, and 10 - (-16)(-0.5) =
                // 2.
                var height = Height;
                height = ray.origin.y - height;
                height /= ray.direction.y;
                var offset = ray.origin - height * ray.direction;
                // The point passes through x0z and is then set back to Height, which keeps the
                // dragged corner on the trigger's plane.
                AnchorPos = offset.x0z() + Vector3.up * Height;

                // The same offset is subtracted from the dragged corner and added to the opposite
                // one before the visualizer box is rebuilt from the two points.
                var positionOffset = GetOffset();
                Visualizer.SetVisualizer(AnchorPos - positionOffset, AnchorOppositePos + positionOffset, Height);


                // The handles follow the corners the visualizer reports after SetVisualizer, not
                // the raw mouse point.
                AnchorNE.transform.position = Visualizer.AnchorNE + Height * Vector3.up;
                AnchorSE.transform.position = Visualizer.AnchorSE + Height * Vector3.up;
                AnchorNW.transform.position = Visualizer.AnchorNW + Height * Vector3.up;
                AnchorSW.transform.position = Visualizer.AnchorSW + Height * Vector3.up;

                return;
            }


            // Only colliders on the Selectable layer are tested; a hit on anything other than a
            // handle clears the highlight.
            if (Physics.Raycast(ray, out hit, Mathf.Infinity, LayerMask.GetMask("Selectable")))
            {
                var go = hit.collider.gameObject;
                if (!ListAnchorGO.Contains(go))
                {
                    if (AnchorMouseOn != null)
                    {
                        AnchorMouseOn.GetComponent<Renderer>().material.SetColor("_EmissionColor", ColorDefault);
                        AnchorMouseOn = null;
                    }
                    return;
                }
                // During a drag this branch is skipped, so the dragged handle stays in
                // AnchorMouseOn and GetOffset keeps using it.
                AnchorMouseOn = go;
                AnchorMouseOn.GetComponent<Renderer>().material.SetColor("_EmissionColor", ColorHighlight);
            }
            else
            {
                if (AnchorMouseOn != null)
                {
                    AnchorMouseOn.GetComponent<Renderer>().material.SetColor("_EmissionColor", ColorDefault);
                    AnchorMouseOn = null;
                }
            }

            if (Input.GetMouseButtonDown(0))
            {
                // A drag needs both a hovered handle and trigger info. After a commit, or after a
                // selection without info, TriggerOriginal is null, so presses do nothing.
                if (AnchorMouseOn != null && TriggerOriginal != null)
                {
                    AnchorPos = AnchorMouseOn.transform.position;
                    AnchorOppositePos = OppositeGO(AnchorMouseOn).transform.position;
                    Dragging = true;
                }
            }
        }

        #region MessageCenter
        /// <summary>
        /// event for nodes send message to show up
        /// </summary>
        [OnMessage("WM_MAP_EDITOR_TRIGGER_SELECTED")]
        public void ToggleModifier(System.Object w, System.Object l)
        {
            // Each selection resets the hover and drag state; a trigger without info is shown but
            // keeps no original, so no drag can start on it.
            Visualizer = MapEditTriggerSelector.SelectedTrigger;


            TriggerOriginal = null;
            TriggerTemp = null;
            if (AnchorMouseOn != null)
            {
                AnchorMouseOn.GetComponent<Renderer>().material.SetColor("_EmissionColor", ColorDefault);
                AnchorMouseOn = null;
            }

            gameObject.SetActive(Visualizer != null);

            if (Visualizer == null)
            {
                return;
            }
            if (!Visualizer.HasTriggerInfo)
            {
                return;
            }

            TriggerOriginal = Visualizer.Info;
            // Edits go to a duplicate, so the original stays intact for the no-change check and
            // for UpdateTrigger.
            TriggerTemp = TriggerOriginal.Duplicate();

            // Height is fixed per selection and defines the plane used while dragging.
            Height = Visualizer.Height;
            AnchorNE.transform.position = Visualizer.AnchorNE + Height * Vector3.up;
            AnchorSE.transform.position = Visualizer.AnchorSE + Height * Vector3.up;
            AnchorNW.transform.position = Visualizer.AnchorNW + Height * Vector3.up;
            AnchorSW.transform.position = Visualizer.AnchorSW + Height * Vector3.up;
        }
        #endregion

        private GameObject OppositeGO(GameObject GO)
        {
            if (!ListAnchorGO.Contains(GO))
            {
                return null;
            }

            // Example: NE at index 0 gives (0 + 2) % 4 = 2, which is SW; SE at index 1 gives 3,
            // which is NW.
            int index = (ListAnchorGO.IndexOf(GO) + 2) % 4;
            return ListAnchorGO[index];
        }

        /// <summary>
        /// Returns half a grid cell on each horizontal axis, with signs chosen by the hovered
        /// handle's index, and zero when nothing is hovered. Example: with GridSize (2,1,2) and NE
        /// hovered it returns (1,0,1), so the dragged point moves by (-1,0,-1) and the opposite
        /// corner by (+1,0,+1).
        /// </summary>
        private Vector3 GetOffset()
        {
            if (AnchorMouseOn == null)
            {
                return Vector3.zero;
            }
            else
            {
                switch (ListAnchorGO.IndexOf(AnchorMouseOn))
                {
                    case 0:
                        return Vector3.Scale(GameUtility.GridSize, new Vector3(0.5f, 0, 0.5f));
                    case 1:
                        return Vector3.Scale(GameUtility.GridSize, new Vector3(0.5f, 0, -0.5f));
                    case 2:
                        return Vector3.Scale(GameUtility.GridSize, new Vector3(-0.5f, 0, -0.5f));
                    case 3:
                        return Vector3.Scale(GameUtility.GridSize, new Vector3(-0.5f, 0, 0.5f));

                    default:
                        return Vector3.zero;
                }
            }
        }
    }
}
