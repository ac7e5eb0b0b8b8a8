/// <summary>
/// Empty MonoBehaviour with no fields or methods; attaching it adds nothing.
/// </summary>
public class IxrotraAI : UnityEngine.MonoBehaviour {

}
