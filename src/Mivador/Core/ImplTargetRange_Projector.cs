/*
 * Uses a sibling Projector's orthographic size as the target range. A range set before Awake has
 * found the Projector is held in _range with _dirtyValue raised, and Awake applies it. If no
 * Projector exists, the component destroys itself in Awake.
 */
using UnityEngine;
using Mivador.Unit;

namespace Mivador.Core
{
    public class ImplTargetRange_Projector : MonoBehaviour, ITargetRange
    {
        protected Projector _proj;
        private bool _dirtyValue;
        private float _range;
        private void Awake()
        {
            _proj = GetComponent<Projector>();
            if (_proj == null)
            {
                Destroy(this);
                return;
            }
            
            if (_dirtyValue)
            {
                _proj.orthographicSize = _range;
            }
            
        }
        float ITargetRange.Range
        {
            // Reads return 0 while no Projector has been found, even when a pending _range is
            // stored.
            get => _proj == null ? default : _proj.orthographicSize;
            set
            {
                if (_proj != null)
                {
                    _dirtyValue = false;
                    _proj.orthographicSize = value;
                }
                else
                {
                    _dirtyValue = true;
                    _range = value;
                }
            }
        }
    }
}
