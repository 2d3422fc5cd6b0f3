/*
 * Runs a three-reel slot machine: Manette pulls the lever only when the lever animation is idle,
 * fills the three cases with random fruit from arrayFruit, and when all three match, Win waits a
 * second, destroys this level and sets DGame.i.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Y16level : MonoBehaviour {

	public Animator animManette;
	public Image case1;
	public Image case2;
	public Image case3;

	private int a;
	private int b;
	private int c;

	private bool isPlaying;

	public Image text;
	
	public Sprite frenchSprite;
	public Sprite englishSprite;

	public Sprite[] arrayFruit = new Sprite[6];

	void Start () {
		if(ZGameManager.french)
		{
			text.sprite = frenchSprite;
		}
		else
		{
			text.sprite = englishSprite;
		}
	}
	
	void Update () {

		// isPlaying is refreshed each frame from layer 0, so a press during "16_Manette" is
		// ignored.
		if (animManette.GetCurrentAnimatorStateInfo(0).IsName("16_Manette"))
		{
			isPlaying = true;
		}
		else 
		{
			isPlaying = false;
		}
	}

	public void Manette()
	{
		if (isPlaying == false)
		{
			animManette.SetTrigger("down");
			
			Execution();
		}
	}

	void Execution()
	{
		// Flooring a float in 0.01–5.99 gives 0 to 5, e.g. 5.7 becomes 5, so arrayFruit needs six
		// sprites.
		a = Mathf.FloorToInt(Random.Range(0.01f, 5.99f));
		b = Mathf.FloorToInt(Random.Range(0.01f, 5.99f));
		c = Mathf.FloorToInt(Random.Range(0.01f, 5.99f));

		case1.sprite = arrayFruit[a];
		case2.sprite = arrayFruit[b];
		case3.sprite = arrayFruit[c];

		if (a == b && b == c)
		{
			StartCoroutine(Win());
		}
	}

	IEnumerator Win()
	{
		yield return new WaitForSeconds(1.0f);
		Destroy(this.gameObject);
		DGame.i = true;
	}
}
