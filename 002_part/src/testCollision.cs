using System;
using UnityEngine;

[Serializable]
public class testCollision : MonoBehaviour
{
    /// <summary>
    /// Logs every solid collision and trigger entry by name, and the player, "Ixrotra", gets an extra
    /// line.
    /// </summary>
    public virtual void OnCollisionEnter (Collision collision)
    {
	    String theName = collision.gameObject.name;
	    Debug.Log("Collide With : "+theName);
	    if(theName == "Ixrotra") Debug.Log("Finish Collide with : "+theName);
    }
    public virtual void OnTriggerEnter (Collider collision)
    {
	    String theName = collision.gameObject.name;
	    Debug.Log("Collide With : "+theName);
	    if(theName == "Ixrotra") Debug.Log("Finish Collide with : "+theName);
    }
    public virtual void Main ()
    {
    }
}
