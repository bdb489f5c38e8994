/*
 * Acts as a star pickup trigger. When a car controller or a Player-tagged collider enters, it
 * deactivates itself so it cannot be collected again and plays GameManager's star sound.
 */
using UnityEngine;

public class StarZone : MonoBehaviour {

    public GameObject OtherOBj;

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<RCC_CarControllerV3>() || other.tag == "Player")
        {
            gameObject.SetActive(false);
            GameManager.instance.starAudio.Play();
        }

    }
}
