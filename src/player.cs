using System;
using UnityEngine;
using Boo.Lang;
using Boo.Lang.Runtime;

[Serializable]
public class player : UnityEngine.MonoBehaviour
{
    public player()
    {
    }
    public virtual void Update()
    {
        float input1 = Gunpowder.Input.GetAxis(("Vertical") as object);
        float input2 = Gunpowder.Input.GetAxis(("Horizontal") as object);
        float x_pos = ((UnityEngine.Component)this).transform.position.x + input1;
        UnityEngine.Vector3 position_temp = ((UnityEngine.Component)this).transform.position;
        float x_0;
        position_temp.x = x_0 = x_pos;
        UnityEngine.Vector3 position_temp_1;
        ((UnityEngine.Component)this).transform.position = position_temp_1 = position_temp;
        float z_pos = ((UnityEngine.Component)this).transform.position.z + input2;
        position_temp_1 = ((UnityEngine.Component)this).transform.position;
        float z_0;
        position_temp_1.z = z_0 = z_pos;
        UnityEngine.Vector3 position_temp_3;
        ((UnityEngine.Component)this).transform.position = position_temp_3 = position_temp_1;
    }
    public virtual void Main()
    {
    }
}
