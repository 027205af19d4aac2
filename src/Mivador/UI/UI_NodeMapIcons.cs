/*
 * A base panel that each frame projects a world position to screen space and places its
 * RectTransform there, scaled to the canvas reference resolution. The subclass follows a
 * chesspiece, showing its unit count and hiding itself when no chesspiece is set.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Mivador.Campaign;

namespace Mivador.UI
{
    public class UI_MapNodeChessResource : UI_MapNodeFloatPanelBase
    {
        public GameObject GORoot;
        public Text TxtUnit;

        public MapChesspiece TargetChess;

        public void UpdateUI(MapChesspiece chess)
        {
            if (GORoot != null)
            {
                GORoot.SetActive(chess != null);
            }
            if (chess != null)
            {
                if (TxtUnit != null)
                {
                    TxtUnit.text = chess.ChessUnits.ToString();
                }
                // The chesspiece's position becomes the point that the base Update projects.
                targetPos = chess.transform.position;
            }
        }

        void Update()
        {
            base.Update();
            UpdateUI(TargetChess);
        }
    }

    public class UI_MapNodeFloatPanelBase : MonoBehaviour
    {
        private RectTransform _RT;
        private CanvasScaler _CS;

        protected Vector3 targetPos;

        protected void Awake()
        {
            _RT = GetComponent<RectTransform>();
            _CS = GetComponentInParent<CanvasScaler>();
        }

        // Update is called once per frame
        protected void Update()
        {
            if (_RT != null)
            {
                var posView = Camera.main.WorldToScreenPoint(targetPos);
                // Example: a reference of 1920x1080 with a 960x540 camera gives a ratio of (2, 2),
                // so the screen point is doubled; the larger axis ratio is applied to both axes.
                Vector2 refRes = _CS.referenceResolution / new Vector2(Camera.main.scaledPixelWidth, Camera.main.scaledPixelHeight);
                Vector3 posView2 = Mathf.Max(refRes.x, refRes.y) * posView;
                _RT.anchoredPosition3D = posView2;
            }
        }
    }
}
