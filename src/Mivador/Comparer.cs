/*
 * Declares the standard Unity lifecycle hooks as protected methods whose bodies hold no
 * statements, and keeps no fields.
 */
using Mivador.Unit;
using UnityEngine;

namespace Mivador
{
    public class Comparer : MonoBehaviour
    {

        protected void Awake()
        {

        }

        protected void OnEnable()
        {

        }

        protected void Start()
        {

        }

        protected void Update()
        {
        }

        protected void OnDisable()
        {

        }

        protected void OnDestroy()
        {

        }
    }

}
