using UnityEngine;
using UnityEngine.UI;
using System;

public class Y13level : MonoBehaviour
{

	/// <summary>
	/// Destroy takes effect at frame end, so the flag below still gets set.
	/// </summary>
	public Text input;
	public Image text;
	public Sprite frenchSprite;
	public Sprite englishSprite;

	void Start ()
	{
		//Gestionnaire de langue
		if (ZGameManager.french == true) {
			text.sprite = frenchSprite;
		}else{
			text.sprite = englishSprite;
		}
	}
	
	public void InputField ()
	{
		//Si le code entré est le bon
		if (input.text.ToLower () == "z") {
			Destroy (this.gameObject);
			//LevelDone
			DGame.i = true;
		}
	}
}
