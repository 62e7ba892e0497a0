// Stand-in for the ex2D plug-in's exSpriteFont: a bitmap-font text that keeps its text and enabled
// state (nothing is drawn here).
using UnityEngine;

public class exSpriteFont : MonoBehaviour
{
	public string text = "";
}
