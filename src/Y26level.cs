/*
 * Shows a lift floor counter equal to the minutes left until midnight. When the counter wraps at
 * midnight, the door opens and the level ends. Calcul runs for the object's lifetime from Start
 * and updates every half second.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class Y26level : MonoBehaviour {
    
	public Image text;
	public Image ascenseur;
	public Sprite frenchSprite;
	public Sprite englishSprite;
	public Sprite ascenseurOpen;
	public Text etageText;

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

		StartCoroutine(Calcul());
	}

	IEnumerator Calcul()
	{
		while(true)
		{
			yield return new WaitForSeconds(0.5f);
			var minutInt = System.DateTime.Now.Minute;
			var hourInt = System.DateTime.Now.Hour;
			// 1440 minus the minutes elapsed today: 23:59 shows 1, and 00:00 gives 1440. That
			// value shows 0, opens the door, destroys the level and sets DGame.i.
			int tpsTotal = 1440 - ((hourInt * 60) + minutInt);

			if(tpsTotal == 1440)
			{
				etageText.text = "0";
				yield return new WaitForSeconds(1f);
				ascenseur.sprite = ascenseurOpen;
				yield return new WaitForSeconds(1.5f);
				Destroy(this.gameObject);
				DGame.i = true;
			}
			else
			{
				etageText.text = "" + tpsTotal;
			}

		}

	}
}
