using UnityEngine;



/// <summary>
/// Stays alive across scene loads, so it persists through level restarts.
/// </summary>
public class audAlive : MonoBehaviour {


	void Awake () {
		DontDestroyOnLoad (gameObject);
	}
		
}
