/*
 * On each left click whose main-camera ray through the cursor hits a collider within 200 units,
 * spawns the ParticleA prefab at the hit point and destroys it half a second later.
 */
using System;
using UnityEngine;

[Serializable]
public class OneShotTester : MonoBehaviour
{
    public virtual void Update ()
    {
	    RaycastHit hit = new RaycastHit();
	    Ray thisRay = Camera.main.ScreenPointToRay(Input.mousePosition);
	    if (Input.GetMouseButtonDown (0) &&  Physics.Raycast(thisRay,out hit,200)) {
    		GameObject go = (GameObject)Instantiate(ParticleA,hit.point,Quaternion.identity);
    		Destroy(go,0.5f);
    	}
    }

    //click effect
    public GameObject ParticleA;
    public virtual void Main ()
    {
    }


}
