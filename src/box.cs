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
        if (Boo.Lang.Runtime.RuntimeServices.ToBool(Gunpowder.Input.GetKey(("h") as object)))
            ((UnityEngine.Component)this).renderer.enabled = false;
    }
    public virtual void Main()
    {
    }
}
