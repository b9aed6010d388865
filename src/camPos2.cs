/*
 * Every frame copies the rotation and position of the object tagged campos, which is found when
 * this component is enabled.
 */
using UnityEngine;

public class camPos2 : MonoBehaviour 
{
	GameObject target;
	
	void OnEnable () 
	{
		target = GameObject.FindGameObjectWithTag ("campos");
	}

	void Update () 
	{
		transform.rotation =target.transform.rotation;
		transform.position = target.transform.position;
	}
}
