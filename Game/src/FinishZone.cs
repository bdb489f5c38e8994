/*
 * When an object with an RCC_CarControllerV3 or the Player tag enters this trigger, it flags the
 * finish zone in GameManager. It then shows the effect objects one every 0.2 seconds, stops the AI
 * and completes the level three seconds later.
 */
using UnityEngine;
using System.Collections;

public class FinishZone : MonoBehaviour {

    public GameObject[] effectObjs;

    void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<RCC_CarControllerV3>() || other.tag == "Player")
        {
            GameManager.instance.isFinishZone = true;
            StartCoroutine(EnableEffects());
        }
    }

    IEnumerator EnableEffects()
    {
        foreach(GameObject obj in effectObjs)
        {
            yield return new WaitForSeconds(0.2f);
            obj.SetActive(true);
        }
        GameManager.instance.DisableAI();
        yield return new WaitForSeconds(3);
        GameManager.instance.OnLevelCompleted();
    }
}
