/*
 * Button callback signatures; the press callback gets the name, Clicker and camera.
 */
using UnityEngine;

public delegate void ButtonDelegate(Camera PressedCamera);
public delegate void ButtonDestroyDelegate();
public delegate void ButtonPressedDelegate(string ButtonName, Clicker button, Camera camera);
