// Stand-in for the TextMeshPro plug-in's 3D text component: keeps its text and size; draws nothing.
using UnityEngine;

namespace TMPro
{
	public class TextMeshPro : Behaviour
	{
		public string text = "";
		public float fontSize = 36f;
		public Color color = Color.white;
	}
}
