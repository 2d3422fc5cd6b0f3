/*
 * Wins when the app loses focus: OnApplicationFocus(false) sets win, and Update then starts Win.
 * Win shows the language's second image, waits two seconds, destroys the level and sets DGame.i.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Y28level : MonoBehaviour {

	public Image text;
	public Image image;
	public Sprite frenchSprite;
	public Sprite englishSprite;

	public Sprite f1;
	public Sprite e1;
	public Sprite f2;
	public Sprite e2;

	private bool win = false;

	/// <summary>
	/// The instruction sprite and the first-stage image are set in the same language, f1 for French
	/// and e1 for English.
	/// </summary>
	void Start () 
	{
		if(ZGameManager.french)
		{
			text.sprite = frenchSprite;
			image.sprite = f1;
		}
		else
		{
			text.sprite = englishSprite;
			image.sprite = e1;
		}
	}
	
	void Update () 
	{
		if (win == true)
		{
			StartCoroutine(Win());
		}
	}

	IEnumerator Win()
	{
		if(ZGameManager.french)
		{
			image.sprite = f2;
		}
		else
		{
			image.sprite = e2;
		}
		yield return new WaitForSeconds(2.0f);
		Destroy(this.gameObject);
		DGame.i = true;
	}

	void OnApplicationFocus(bool focusStatut) {
		if(!focusStatut)  // si l'user sort
		{
			win = true;
		}       
    }
}
