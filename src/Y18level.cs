/*
 * Plays a sound and then shows a question while a headset is detected. Start localizes the
 * instruction sprite and the question and answer labels. Update starts the sound once per plug-in
 * and hides everything on unplug. Alive ends the level, and Dead closes the question and rearms
 * it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Y18level : MonoBehaviour {

	public Image text;
	public Sprite frenchSprite;
	public Sprite englishSprite;

	public Text question;
	public Text yes;
	public Text no;

	private string[] englishQuestion = { "Is he alive ?", "yes", "no" };
	private string[] frenchQuestion = { "Est-il vivant ?", "oui", "non" };

	public GameObject panelQuestion;
	public AudioSource son;
	private bool lockTrue = true;

	void Start () 
	{
		if (ZGameManager.french)
		{
			text.sprite = frenchSprite;
			question.text = frenchQuestion[0];
			yes.text = frenchQuestion[1];
			no.text = frenchQuestion[2];
		}
		else
		{
			text.sprite = englishSprite;
			question.text = englishQuestion[0];
			yes.text = englishQuestion[1];
			no.text = englishQuestion[2];
		}
	}
	
	void Update () 
	{
		// lockTrue stops the coroutine from restarting every frame while the headset stays in;
		// unplugging or Dead sets it back.
		if (DetectHeadset.Detect() == true && lockTrue == true)
		{
			StartCoroutine(sound());
			lockTrue = false;
		}
		else if (DetectHeadset.Detect() == false)
		{
			panelQuestion.SetActive(false);
			son.Stop();
			lockTrue = true;
		}
	}

	IEnumerator sound()
	{
		son.Play();
		// The question panel opens 1.5 seconds after playback starts.
		yield return new WaitForSeconds(1.5f);
		panelQuestion.SetActive(true);
	}

	public void Alive()
	{
		Destroy(this.gameObject);
		DGame.i = true;
	}

	public void Dead()
	{
		panelQuestion.SetActive(false);
		son.Stop();
		lockTrue = true;
	}
}
