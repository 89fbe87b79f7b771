/*
 * Swings the object between -5 and 5 on the chosen axis, holding the others at 5.
 */
using UnityEngine;
using DigitalOpus.MB.Core;

public class MB_ExampleMover : MonoBehaviour {
	public int axis; //0 is x, 1 is y, 2 is z
	
	void Update () {
		Vector3 pos = new Vector3(5,5,5);
		pos[axis] = pos[axis] * Mathf.Sin(Time.time);
		transform.position = pos;	
	}
}
