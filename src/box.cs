using System;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class box : UnityEngine.MonoBehaviour
{
    public box()
    {
    }
    public virtual void Update()
    {
        // The key result passes through RuntimeServices.ToBool, so the box hides each frame the h
        // key is held and stays hidden.
        if (RuntimeServices.ToBool(Gunpowder.Input.GetKey("h")))
            renderer.enabled = false;
    }
    public virtual void Main()
    {
    }
}
