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
        // Vertical input shifts x and horizontal shifts z, added unscaled per frame: an axis value
        // of 1 at 60 frames moves 60 units a second.
        float vertical = Gunpowder.Input.GetAxis("Vertical");
        float horizontal = Gunpowder.Input.GetAxis("Horizontal");
        float x_pos = transform.position.x + vertical;
        Vector3 position = transform.position;
        position.x = x_pos;
        transform.position = position;
        float z_pos = transform.position.z + horizontal;
        // Position is a struct copy, so it is re-read after the x write, keeping the new x when z
        // is assigned back.
        position = transform.position;
        position.z = z_pos;
        transform.position = position;
    }
    public virtual void Main()
    {
    }
}
