/*
 * Holds three UIToolkit references and has no behaviour of its own.
 */
using UnityEngine;

public class editIxrotra : MonoBehaviour
{
	public UIToolkit theHud;
	public UIToolkit theMenu;
	public UIToolkit theText;
}
