/*
 * Draws a solid green sphere of radius 2 inside a green wire sphere of radius 3.5 at the object's
 * position, refreshing cachedPosition on each gizmo pass.
 */
using System;
using UnityEngine;

[Serializable]
public class theGizmo : MonoBehaviour
{
	public Vector3 cachedPosition;
    public virtual void Start ()
    {
	    cachedPosition = transform.position;
    }
    public virtual void OnDrawGizmos ()
    {
	    cachedPosition = transform.position;
	    Gizmos.color = Color.green;
	    Gizmos.DrawSphere(cachedPosition,2);
	    Gizmos.color = Color.green;
	    Gizmos.DrawWireSphere(cachedPosition,3.5f);
    }
    public virtual void Main ()
    {
    }
}
