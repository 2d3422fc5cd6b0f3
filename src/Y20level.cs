/*
 * Start picks the French or English instruction sprite, and the public Win destroys this level and
 * sets DGame.i.
 */
using UnityEngine;
using UnityEngine.UI;

public class Y20level : MonoBehaviour {

	public Image text;

	public Sprite frenchSprite;
	public Sprite englishSprite;

	void Start () 
	{
		if(ZGameManager.french)
		{
			text.sprite = frenchSprite;
		}
		else
		{
			text.sprite = englishSprite;
		}
	}

	public void Win()
	{
		Destroy(this.gameObject);
		DGame.i = true;
	}
}
