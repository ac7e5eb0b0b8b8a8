/*
 * Reads a scene name stored under the "loadScene" PlayerPrefs key, waits one second, then loads
 * that scene; without the key nothing loads and the object stays. On teardown it destroys its own
 * object and frees unused assets.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class SceneLoading : MonoBehaviour
{
	private string theScene;
    /*--------- Scene scripting  ---------*/
    /*------------------------------------*/
    public virtual IEnumerator Start ()
    {
	    if(PlayerPrefs.HasKey("loadScene")){
		    theScene = PlayerPrefs.GetString("loadScene");  //--    save scene name   --//
		    yield return new WaitForSeconds(1);            //--    loading time      --//
		    Application.LoadLevel(theScene);              //--    load scene        --//
		  }//-- end if --//
    }
    public virtual void OnDestroy ()
    {
	    UnityEngine.Object.Destroy(gameObject);
	    // Runs as this object goes away, so assets no longer referenced by anything can be
	    // released.
	    Resources.UnloadUnusedAssets();
    }
    public virtual void Main ()
    {
    }
}
