/*
 * Steps a picture through sprite stages as the button is pressed. After enough presses, the key
 * object is raised to the top. Key then destroys the level and sets DGame.i.
 */
using UnityEngine;
using UnityEngine.UI;

public class Y2level : MonoBehaviour {

	public Image text;
	public Image image;
	public Sprite frenchSprite;
	public Sprite englishSprite;

	private int presses;
	public GameObject clé;

	public Sprite[] tab = new Sprite[13];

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

	public void Button()
	{
		// Thresholds are tested from the highest down. Press 1 changes nothing, press 2 shows
		// tab[0], and presses 9–10 show tab[5]. From press 33, tab[11] shows and clé moves to last
		// sibling, which draws it above the others in the UI.
		presses++;
		if (presses > 32)
		{
			image.sprite = tab[11];
			clé.transform.SetAsLastSibling();
		}
		else if (presses > 30)
		{
			image.sprite = tab[10];
		}
		else if (presses > 25)
		{
			image.sprite = tab[9];
		}
		else if (presses > 20)
		{
			image.sprite = tab[8];
		}
		else if (presses > 15)
		{
			image.sprite = tab[7];
		}
		else if (presses > 10)
		{
			image.sprite = tab[6];
		}
		else if (presses > 8)
		{
			image.sprite = tab[5];
		}
		else if (presses > 6)
		{
			image.sprite = tab[4];
		}
		else if (presses > 4)
		{
			image.sprite = tab[3];
		}
		else if (presses > 3)
		{
			image.sprite = tab[2];
		}
		else if (presses > 2)
		{
			image.sprite = tab[1];
		}
		else if (presses > 1)
		{
			image.sprite = tab[0];
		}
	}

	public void Key()
	{
		Destroy(this.gameObject);
		DGame.i = true;
	}
}
