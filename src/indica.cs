/*
 * Blinks the renderer by showing it every 0.4 s from the start and hiding it every 0.8 s from 1 s
 * onward.
 */
using UnityEngine;

public class indica : MonoBehaviour 
{
	float time;
	Renderer ren;
	void Start () 
	{
		ren = GetComponent<Renderer> ();
		InvokeRepeating ("show", 0.0f, 0.4f);
		InvokeRepeating ("hide", 1.0f, 0.8f);
	}
	void show () 
	{
		ren.enabled = true;
	}
	void hide () 
	{
		ren.enabled = false;
	}
}
