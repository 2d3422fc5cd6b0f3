/*
 * Localizes the instruction sprite and writes the localized cheat phrase into every text_tab
 * label. Start then finds and destroys the ButtonNbLevel object. Test ends the level when its
 * argument is exactly "31". Test2 swaps the input field image to the white sprite for any input.
 */
using UnityEngine;
using UnityEngine.UI;

public class Y30level : MonoBehaviour {

	GameObject nbLevel;
	public Image text;
	public Image inputFieldImage;
	public Sprite frenchSprite;
	public Sprite englishSprite;

	public Sprite white;

	public Text[] text_tab = new Text[4];

	public Text input;

	void Start () 
	{
		if(ZGameManager.french)
		{
			text.sprite = frenchSprite;
			for(int i = 0; i < text_tab.Length; i++)
			{
				text_tab[i].text = "JE TRICHE";
			}
		}
		else
		{
			text.sprite = englishSprite;
			for(int i = 0; i < text_tab.Length; i++)
			{
				text_tab[i].text = "I CHEAT";
			}
		}

		nbLevel = GameObject.Find("ButtonNbLevel");
		Destroy(nbLevel);
	}

	public void Test(string test)
	{
		if (test == "31")
		{
			Destroy(this.gameObject);
			DGame.i = true;
		}

	}

	public void Test2(string test)
	{
		inputFieldImage.sprite = white;
	}
}
