/*
 * Exposes the most recently awakened instance and its camera statically.
 */
using UnityEngine;

public class GUICamera : MonoBehaviour {
	public static GUICamera instance;
	public Camera camera;
	
	void Awake()
	{
		instance = this;
	}
}
