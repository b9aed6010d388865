using UnityEngine;

/// <summary>
/// Switched on by TrainController at a later stop: walks the citizen from the train to target,
/// the stop's exit, then switches itself off.
/// </summary>
public class civilianWalktoStop : MonoBehaviour
{
    public Transform target;
    public float speed = 2f;

    void Update()
    {
        if (civilianWAlk.Step(transform, target, speed))
            enabled = false;
    }
}
