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
        transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        if (transform.position == target.position)
        {
            enabled = false;
            gameObject.SetActive(false);
        }
    }
}
