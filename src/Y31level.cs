/*
 * Shows a localized hacking message and wins once the device reports no internet reachability. Win
 * waits a second, destroys the level and sets DGame.i.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Y31level : MonoBehaviour {

	int wins;
	public Text text;
	string frenchText = "vous êtes en train de\nvous faire hacker...";
	string englishText = "you are being\nhacked...";

	void Start () 
	{
		if(ZGameManager.french)
		{
			text.text = frenchText;
		}
		else
		{
			text.text = englishText;
		}
	}
	
	void Update () 
	{
		// wins makes Win start only once.
		if (Application.internetReachability == NetworkReachability.NotReachable && wins == 0)
		{
			StartCoroutine(Win());
			wins++;
		}
	}

	IEnumerator Win()
	{
		yield return new WaitForSeconds(1.0f);
		Destroy(this.gameObject);
		DGame.i = true;
	}
}
