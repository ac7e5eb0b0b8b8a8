/// <summary>
/// Component whose only method, Update, is empty, so it does nothing.
/// </summary>
public class IxrotraAxeCollider : UnityEngine.MonoBehaviour {

    public void Update()
    {
    }
}
