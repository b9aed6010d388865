using UnityEngine;



/// <summary>
/// Stays alive across scene loads, so it persists through level restarts; the copy that each later
/// load of its scene brings is removed, so only one plays.
/// </summary>
public class audAlive : MonoBehaviour {

	static audAlive instance;

	void Awake () {
		if (instance) {
			Destroy (gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad (gameObject);
	}
		
}
