/*
 * After each frame's updates, matches the Player-tagged object's x and z while keeping this
 * object's own height.
 */
using UnityEngine;

public class followPlayer : MonoBehaviour 
{
	GameObject target;
	void OnEnable () 
	{
		target = GameObject.FindGameObjectWithTag ("Player");
	}
	void LateUpdate () 
	{
		transform.position = new Vector3 (target.transform.position.x, transform.position.y, target.transform.position.z);
	}
}
