using UnityEngine;

/// <summary>
/// Sits on a trigger that holds the car's cargo and raises collisionEvent each time a ball leaves it.
/// </summary>
public class Collisiondetecter : MonoBehaviour
{
    public event System.Action collisionEvent;

    void OnTriggerExit(Collider collider)
    {
        if (collisionEvent != null)
            collisionEvent();
    }
}
