/*
 * Destroys its host object on receiving doDestroyHost(true), which goldCoins sends after a pickup.
 */
using UnityEngine;

[System.Serializable]
public class goldCoinsUpward : MonoBehaviour
{       
    public void doDestroyHost(bool theData)
    {
        if (theData) Destroy(gameObject);
    }
}
