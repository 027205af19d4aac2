/*
 * Drives a unit renderer's shader properties through a MaterialPropertyBlock each frame. It sets a
 * team color from TroopColorMgr for the unit's GroupID or an override id, a mask color from the
 * hero's equipped color or white, and the _MouseCursorHover highlight. Tint2White keeps the
 * highlight on for a countdown that Update runs down. ToggleFlash animates the same highlight with
 * a LeanTween ping-pong, and while that runs Update does nothing, so the tween owns the block.
 */
using UnityEngine;

namespace Mivador.Unit
{
    public class TroopUnitColor : MonoBehaviour
    {
        [HideInInspector] public bool UnitHighlight = false;

        private MaterialPropertyBlock _mpb;
        private Renderer _r;
        private TroopUnit _tu;
        private float _tintCountDown;

        //缺点是，外部攻击裂缝的小兵，会变成裂缝的颜色
        //故引入，以后在脚本中，对renderer.material的操作，需用MaterialPropertyBlock来代替
        [SerializeField] private int OverrideGroupID;
        [SerializeField] private bool UseOverrideGroupID;
    
        private int? flashId = null;
    
        void Awake()
        {
            _mpb = new MaterialPropertyBlock();
            _r = GetComponent<Renderer>();
            _tu = GetComponentInParent<TroopUnit>();
        }

        //防止高亮保留时间太短，没显示
        public void Tint2White(float duration)
        {
            _tintCountDown = duration;
            UnitHighlight = true;
        }

        public void ToggleFlash (bool on)
        {
            // Only one tween runs at a time; any previous one is cancelled before a new one starts
            // or flashing stops.
            if (flashId != null) {
                LeanTween.cancel(flashId.Value);
                flashId = null;
            }
            if (on) {            
                // Animates from 0 to 1 over 0.5 s and back, repeating.
                flashId = LeanTween.value(0, 1, 0.5f).setOnUpdate (
                    val => 
                    {
                        if (_mpb != null && _r) {
                            _mpb.SetFloat("_MouseCursorHover", val);
                            _r.SetPropertyBlock(_mpb);
                        }
                    }
                ).setLoopPingPong().id;
            }
        }

        public void Update()
        {
            // Because && binds tighter, Update returns without a renderer, or without a parent
            // TroopUnit unless an override id is set.
            if (_r == null || _tu == null && !UseOverrideGroupID)
            {
                return;
            }

            if (CurrentBaseT<TroopColorMgr>.current == null)
            {
                return;
            }
            
            if (flashId != null) { return; }
            
            // For example, a duration of 0.2 at 60 fps clears the highlight after about 12 frames.
            // A duration of 0 or less never enters here, so the highlight stays on.
            if (_tintCountDown > 0)
            {
                _tintCountDown = Mathf.Max(0, _tintCountDown - Time.deltaTime);
                UnitHighlight = _tintCountDown != 0;
            }

            // Reading the current block first keeps properties that are not set below.
            _r.GetPropertyBlock(_mpb);
            if (CurrentBaseT<TroopColorMgr>.current.ContainTroopColor(UseOverrideGroupID ? OverrideGroupID : _tu.GroupID))
            {
                _mpb.SetColor("_Color", CurrentBaseT<TroopColorMgr>.current.TroopColor(UseOverrideGroupID ? OverrideGroupID : _tu.GroupID));
                _mpb.SetColor("_BaseColor", CurrentBaseT<TroopColorMgr>.current.TroopColor(UseOverrideGroupID ? OverrideGroupID : _tu.GroupID));
            }
            _mpb.SetColor("_MaskColor", _tu?.ParentTroop?.Data?.TheHeroSaveData?.ColorEquip ?? Color.white);
            _mpb.SetFloat("_MouseCursorHover", UnitHighlight ? 1 : 0);
            _r.SetPropertyBlock(_mpb);
        }
        #region 额外GroupID外部接口
        public void SetOverrideGroupID(int id)
        {
            OverrideGroupID = id;
            UseOverrideGroupID = true;
        }
        public void ReleaseOverrideGroupID()
        {
            UseOverrideGroupID = false;
        }
        #endregion
        private void OnDestroy()
        {
            ToggleFlash(false);
        }
    }
}
