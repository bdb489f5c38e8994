/*
 * Shows a count on a row of images: Set turns every image gray, then turns the first n green.
 */
using UnityEngine;
using UnityEngine.UI;

public class CarFeatureStep : MonoBehaviour {
    public Sprite green;
    public Sprite gray;
    public Image[] _images;
	
	public void Set(int n)
    {
        foreach(var inst in _images)
        {
            inst.sprite = gray;
        }
        for(int i = 0;i < n;i++)
        {
            _images[i].sprite = green;
        }
    }
}
