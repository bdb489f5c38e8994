/*
 * Shows progress as lit dots: SetDots hides every dot, then shows the first _to, so _to must not
 * exceed the array length.
 */
using UnityEngine;

public class FeatureStep : MonoBehaviour
{
    public GameObject[] greenDots;
	
	public void SetDots(int _to)
    {
        DisableAllDots();
        for (int i = 0; i < _to; i++)
        {
            greenDots[i].SetActive(true);
        }
    }

    public void DisableAllDots()
    {
        foreach (GameObject g in greenDots)
        {
            g.SetActive(false);
        }
    }
}
