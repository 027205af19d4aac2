/*
 * Subclass of OnFire that adds nothing and behaves exactly like OnFire.
 */
using Mivador;
using Mivador.Unit;
using UnityEngine;

public class OnGrassFire : OnFire
{
   
}
