using UnityEngine;

public class RotateAround : MonoBehaviour {

	public Transform Target;

	// Update is called once per frame
	void Update () 
	{
		// Turns 0.4 degrees per frame, so the speed depends on frame rate, for example 24 degrees
		// per second at 60 fps.
		transform.RotateAround(Target.position, Vector3.up, 0.4f);
	}
}
