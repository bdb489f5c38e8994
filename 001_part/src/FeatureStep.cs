using UnityEngine;

public class FeatureStep : MonoBehaviour
{
    public GameObject[] greenDots;
	
	public void SetDots(int _to)
    {

    }

    public void DisableAllDots()
    {
        foreach (GameObject g in greenDots)
        {
            g.SetActive(false);
        }
    }
}
