/*
 * Wins when the battery reports at least 99 percent. Update polls GetBatteryLevel every frame, and
 * Win swaps the cat sprite, waits 1.5 seconds, destroys the level and sets DGame.i.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Y24level : MonoBehaviour {

	public Image text;
	public Image chat;
	public Sprite frenchSprite;
	public Sprite englishSprite;

	public Sprite newCat;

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
		if(GetBatteryLevel() >= 99)
		{
			StartCoroutine(Win());
		}
	}

	/// <summary>
	/// Reads the Linux sysfs capacity file. Any read or parse failure, such as where the file is
	/// absent, returns -1, which never reaches 99.
	/// </summary>
	int GetBatteryLevel()
     {
         try{
             return int.Parse(System.IO.File.ReadAllText("/sys/class/power_supply/battery/capacity"));
         }
         catch
         {
             return -1;
         }
     }

	 IEnumerator Win()
	 {
		 chat.sprite = newCat;
		 yield return new WaitForSeconds(1.5f);
		 Destroy(this.gameObject);
		 DGame.i = true;
	 }
}
