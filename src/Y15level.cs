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

	private int i;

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
		// i goes to 1 on the first hit, so Victory1 starts once even though the year check repeats
		// every frame.
		if (System.DateTime.Now.Year > 2030 && i == 0)
		{
			StartCoroutine(Victory1());
			i++;
		}
	}


	IEnumerator Victory1()
	{
		prisonnier.sprite = vieux;
		yield return new WaitForSeconds(2.0f);
		prisonnier.sprite = tombe;
		yield return new WaitForSeconds(2.0f);
		Destroy(this.gameObject);
		DGame.i = true;
	}
}
