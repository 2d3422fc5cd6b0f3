/*
 * A drag-and-drop puzzle: the object is picked up after hovering over it for 0.7 s, then dragged
 * and released near the finish point. Start caches the start and finish positions and finds
 * IndicePanel under "Game(Clone)". A successful drop snaps the object onto the finish and swaps
 * sprites. It then disables the collider before setting DGame.i and destroying lvl32. A miss
 * returns the object to its start.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Y32level : MonoBehaviour {

	public Image text;
	public Image archimede;

	public Image dragImage;
	public Image ampouleDragImage;
	public Sprite frenchSprite;
	public Sprite englishSprite;

	public Sprite winArchimede;
	public Sprite transparent;

	int timing = 0;
	int holding = 0;
	int wins = 0;

	private float startTime;
	private float currentTime;
	Vector3 baseVector;
	Vector3 finishVector;

	public Transform main;
	public Transform finish;

	public GameObject dragObject;
	public GameObject lvl32;

	public GameObject indice_panel;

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

		baseVector = main.position;
		finishVector = finish.position;

		indice_panel = GameObject.Find("Game(Clone)").transform.Find("IndicePanel").gameObject;
	}

	/// <summary>
	/// timing records the first hover frame. Once 0.7 s have passed since then, holding allows
	/// dragging and the object grows to 1.1 scale as feedback.
	/// </summary>
	void OnMouseOver() 
	{
        if (timing == 0)
        {
            startTime = Time.time;
            timing ++;
        }
        else if (startTime + 0.7 < Time.time )
        {
            holding = 1;
            main.localScale = new Vector3(1.1f, 1.1f, 1);
        }
    }

    void OnMouseUp() 
	{
		// A drop counts if it lands within 0.3 units of the target on both x and y. wins blocks a
		// second win.
		if(Mathf.Abs(finishVector.x - main.position.x) < 0.3f && Mathf.Abs(finishVector.y - main.position.y) < 0.3f && wins == 0)
		{
			//win
			main.position = finish.position;
			StartCoroutine(Win());
			wins = 1;
		}
		else
		{
			// Resetting timing and holding makes the next pickup need another 0.7 s hover.
			timing = 0;
			holding = 0;
			main.localScale = new Vector3(1, 1, 1);
			main.position = baseVector;
		}
    }

    void OnMouseDrag() 
	{
		if (holding == 1)
		{
           	// A z of 10 puts the world point 10 units in front of the camera.
           	Vector3 screenpos = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10);
            main.position = Camera.main.ScreenToWorldPoint(screenpos);
		}
		
    }

	IEnumerator Win()
	{
		yield return new WaitForSeconds(0.5f);
		archimede.sprite = winArchimede;
		dragImage.sprite = transparent;
		ampouleDragImage.sprite = transparent;
		// Disabling the collider stops further mouse events on the dropped object.
		dragObject.GetComponent<CircleCollider2D>().enabled = false;
		yield return new WaitForSeconds(2.0f);
		DGame.i = true;
		Destroy(lvl32);
	}

	public void Indice()
	{
		// The hint panel opens only while the object sits exactly at its start position.
		if(main.position == baseVector)
		{
			indice_panel.SetActive(true);
		}

	}
}
