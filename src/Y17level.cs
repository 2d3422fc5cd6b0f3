/*
 * Destroys this level and sets DGame.i once the lowercased input equals "donuts".
 */
using UnityEngine;
using UnityEngine.UI;

public class Y17level : MonoBehaviour {

	public Text input;

	public void InputField()
	{
		if (input.text.ToLower() == "donuts")
		{
			Destroy(this.gameObject);
			DGame.i = true;
		}
	}
}
