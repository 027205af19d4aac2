/*
 * Contract that exposes one event handing listeners a GameObject.
 */
using System;
using UnityEngine;

namespace LORVIRA
{
    public interface IDestroyNotifier
    {
        event EventHandler<GameObject> NotifyDestroy;
    }
}
