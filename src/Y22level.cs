/*
 * Localizes the instruction sprite. InputField accepts "me" or "ma" in any letter case, and a
 * match destroys this level and sets DGame.i.
 */
using UnityEngine;
using UnityEngine.UI;

public class Y22level : MonoBehaviour {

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

	public void InputField()
	{
		if (input.text.ToLower() == "me" || input.text.ToLower() == "ma")
		{
			Destroy(this.gameObject);
			DGame.i = true;
		}
	}
}
