/*
 * Holds the object each frame at its starting local position, with a fixed 180-degree y rotation.
 */
using UnityEngine;

public class ballPlane : MonoBehaviour 
{
	private Vector3 pos;

	void Start () 
	{
		pos = new Vector3(transform.localPosition.x, transform.localPosition.y, transform.localPosition.z);
	}

	void Update () 
	{
		transform.rotation = Quaternion.Euler(new Vector3(0, 180, 0));
		transform.localPosition = pos;
	}
}
