using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class Y15level : MonoBehaviour {

	public Image text;
	public Image prisonnier;

	public Sprite frenchSprite;
	public Sprite englishSprite;
	public Sprite vieux;
	public Sprite tombe;

	private int wins;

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
	
	void Update () 
	{
		// wins goes to 1 on the first hit, so Victory starts once even though the year check repeats
		// every frame.
		if (System.DateTime.Now.Year > 2030 && wins == 0)
		{
			StartCoroutine(Victory());
			wins++;
		}
	}


	IEnumerator Victory()
	{
		prisonnier.sprite = vieux;
		yield return new WaitForSeconds(2.0f);
		prisonnier.sprite = tombe;
		yield return new WaitForSeconds(2.0f);
		Destroy(this.gameObject);
		DGame.i = true;
	}
}
