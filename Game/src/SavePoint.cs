/*
 * Acts as a checkpoint trigger. When a car controller or a Player-tagged collider enters, it hands
 * its transform to GameManager as a saved waypoint and then destroys itself, so it fires once.
 */
using UnityEngine;

public class SavePoint : MonoBehaviour
{

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<RCC_CarControllerV3>() || other.tag == "Player")
        {
            // Detached from its parent first, so the saved transform no longer follows that
            // parent.
            transform.parent = null;
            GameManager.instance.SaveWayPointAi(transform);
            Debug.Log("Saving Points");
            Destroy(gameObject);
        }

    }
}
