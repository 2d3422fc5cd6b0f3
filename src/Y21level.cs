/*
 * Localizes the instruction sprite. InputField accepts "cheval", "horse" or "poney" in any letter
 * case, and a match destroys the level and sets DGame.i.
 */
using UnityEngine;
using UnityEngine.UI;

public class Y21level : MonoBehaviour {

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
		if (input.text.ToLower() == "cheval" || input.text.ToLower() == "horse" || input.text.ToLower() == "poney")
		{
			Destroy(this.gameObject);
			DGame.i = true;
		}
	}
}
