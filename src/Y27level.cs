/*
 * Localizes the instruction sprite. Input accepts only the current language's answer, "princesse"
 * in French or "princess" otherwise, ignoring case. A match destroys the level and sets DGame.i.
 */
using UnityEngine;
using UnityEngine.UI;

public class Y27level : MonoBehaviour {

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

	public Text input;

	public void Input()
	{
		if(ZGameManager.french)
		{
			if (input.text.ToLower() == "princesse")
			{
				Destroy(this.gameObject);
				DGame.i = true;
			}
		}

		else
		{
			if (input.text.ToLower() == "princess")
			{
				Destroy(this.gameObject);
				DGame.i = true;
			}
		}
	}
}
