/*
 * Picks French when the system language is French, then copies the game prefab.
 */
using UnityEngine;

public class ZGameManager : MonoBehaviour {

	public static bool french;
	public GameObject game;

	void Start () 
	{
		//Gestionnaire de langue
		french = Application.systemLanguage == SystemLanguage.French;
		Instantiate(game);
	}
}
