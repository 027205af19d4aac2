/*
 * Every frame, in edit mode too, copies MaterialOffset into the main texture offset of the
 * material on the Renderer found in Start.
 */
using Mivador;
using Mivador.FX;
using UnityEngine;
using UnityEngine.UI;

namespace Mivador.FX
{ 
    [ExecuteInEditMode]
    public class UVOffset : MonoBehaviour
    {
        public Vector2 MaterialOffset;

        private Renderer _r;

        void Start()
        {
            _r = GetComponent<Renderer>();
        }

        void Update()
        {
            _r.material.mainTextureOffset = MaterialOffset;
        }
    }
}
