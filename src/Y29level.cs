/*
 * Localizes the instruction sprite. InputField accepts "vent", "wind", "the wind" or "le vent" in
 * any letter case. A match destroys the level and sets DGame.i.
 */
using UnityEngine;
using UnityEngine.UI;

public class Y29level : MonoBehaviour {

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
		if (input.text.ToLower() == "vent" || input.text.ToLower() == "wind" || input.text.ToLower() == "the wind" || input.text.ToLower() == "le vent")
		{
			Destroy(this.gameObject);
			DGame.i = true;
		}
	}
}
