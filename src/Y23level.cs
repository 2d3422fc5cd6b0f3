/*
 * Localizes the instruction sprite. Go fires the photo animator's "lock" trigger, and InputField
 * ends the level, setting DGame.i, when the lowercased text is "star".
 */
using UnityEngine;
using UnityEngine.UI;

public class Y23level : MonoBehaviour {

	public Animator animPhoto;
	public Text input;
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

	public void Go()
	{
		animPhoto.SetTrigger("lock");
	}

	public void InputField()
	{
		if (input.text.ToLower() == "star")
		{
			Destroy(this.gameObject);
			DGame.i = true;
		}
	}
}
