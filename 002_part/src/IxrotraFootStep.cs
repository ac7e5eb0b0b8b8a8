/// <summary>
/// Plays theAudioClip once each time a collider tagged "platform" enters this object's trigger.
/// </summary>
public class IxrotraFootStep : UnityEngine.MonoBehaviour {
    public UnityEngine.AudioClip theAudioClip;

    public void OnTriggerEnter(UnityEngine.Collider collision)
    {
        if (collision.gameObject.CompareTag("platform")) this.audio.PlayOneShot(theAudioClip);
    }
}
