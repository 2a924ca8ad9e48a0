using System;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class ball : UnityEngine.MonoBehaviour
{
    public ball()
    {
    }
    public virtual void Update()
    {
        // While Fire1 is held the renderer is turned off each frame; this class never re-enables
        // it, so the ball stays hidden.
        if (Gunpowder.Input.GetButton("Fire1"))
            renderer.enabled = false;
    }
    public virtual void Main()
    {
    }
}
