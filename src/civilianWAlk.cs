using UnityEngine;

/// <summary>
/// Switched on by TrainController at a stop: walks the citizen to target, the train's door, then
/// hides the citizen, who has boarded, and switches itself off.
/// </summary>
public class civilianWAlk : MonoBehaviour
{
    public Transform target;
    public float speed = 2f;

    void Update()
    {
        if (Step(transform, target, speed))
        {
            enabled = false;
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// Moves walker toward target at speed per second; true once it stands there.
    /// </summary>
    public static bool Step(Transform walker, Transform target, float speed)
    {
        walker.position = Vector3.MoveTowards(walker.position, target.position, speed * Time.deltaTime);
        return walker.position == target.position;
    }
}
