/*
 * At start, moves the object's x position according to the screen's aspect ratio.
 */
using UnityEngine;

public class MoveDependingOnRes : MonoBehaviour
{
	private void Start()
	{
		this.Move(gameObject);
	}

	public  void Move(GameObject target)
	{
		// At 4:3, x stays the same. At 16:9, x=10 becomes (10-7.5)*1.2+10=13.
		target.transform.position = new Vector3((target.transform.position.x- target.transform.position.x*1.3333334f*(Screen.height*1f/(Screen.width*1f)))*1.2f+target.transform.position.x, target.transform.position.y, target.transform.position.z);
	}

}
