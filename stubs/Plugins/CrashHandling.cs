// Stand-in for the publisher SDK's crash reporter. There is none unless the host adds this
// component; IsHandlingCrash tells that its crash dialog is up (set by the host).
using UnityEngine;

public class CrashHandling : MonoBehaviour
{
	public static CrashHandling Instance;

	public bool IsHandlingCrash;

	void Awake()
	{
		Instance = this;
	}
}
