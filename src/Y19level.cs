/*
 * Wins when the device is tilted so that acceleration y exceeds 0.9 while x stays near zero. Win
 * then shows the win sprite, waits a second, destroys the level and sets DGame.i.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Y19level : MonoBehaviour {

	public Image text;
	public Image image;
	public Sprite frenchSprite;
	public Sprite englishSprite;
	public Sprite win;

	void Start () {
		if (ZGameManager.french)
		{
			text.sprite = frenchSprite;
		}
		else
		{
			text.sprite = englishSprite;
		}
	}
	
	void Update () 
	{
		if(Input.acceleration.y > 0.9)
        {
            // x must lie strictly between -0.1 and 0.1, e.g. 0.05 passes and 0.1 fails.
            if(Input.acceleration.x < 0.1 && Input.acceleration.x > -0.1)
            {
                StartCoroutine(Win());
            }
        }
	}

	IEnumerator Win()
	{
		image.sprite = win;
		yield return new WaitForSeconds(1.0f);
		Destroy(this.gameObject);
		DGame.i = true;
	}
}
