// Stand-in for the ex2D plug-in's exSprite: a sprite that keeps its tint and enabled state
// (nothing is drawn here).
using UnityEngine;

public class exSprite : MonoBehaviour
{
	public Color color = Color.white;
}
