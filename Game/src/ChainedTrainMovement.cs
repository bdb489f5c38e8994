/*
 * Moves the object along its own facing at 10 units a second while isBrake is false.
 */
using UnityEngine;

public class ChainedTrainMovement : MonoBehaviour
{
    public bool isBrake;
    private float speed = 10.0f;

    void Update()
    {
        if (isBrake)
            return;

        transform.position += transform.TransformDirection(Vector3.forward) * speed * Time.deltaTime;
    }
}
