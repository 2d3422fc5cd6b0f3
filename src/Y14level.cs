/*
 * Runs a four-digit keypad puzzle. Each ButtonN handler appends its digit to the code text and
 * counts the presses, and every fourth press starts CheckCode and resets the count. CheckCode
 * either marks the level button found in Start with the levelDone sprite, waits a second, destroys
 * this object and sets DGame.i, or hides x for half a second and clears the entered text.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Y14level : MonoBehaviour
{

	public Text code;
	public Image text;
	public Sprite frenchSprite;
	public Sprite englishSprite;
    public Sprite levelDone;
    /// <summary>
    /// Set in Start by a name lookup, so Start must run before a correct code is entered.
    /// </summary>
    GameObject nbLevel;


    /// <summary>
    /// Reset when a check starts, not when the text clears, so presses made during the half-second
    /// wrong-code delay count toward the next code while their digits are wiped.
    /// </summary>
    int digits = 0;
    public GameObject x;

	// Use this for initialization
	void Start ()
	{
		//Gestionnaire de langue
		if (ZGameManager.french == true) {
			text.sprite = frenchSprite;
		} else {
			text.sprite = englishSprite;
		}
        nbLevel = GameObject.Find("ButtonNbLevel");

    }

	IEnumerator CheckCode ()
	{
        // This is an exact string match: the presses 4, 3, 4, 3 give "4343" and succeed, and any
        // other four presses take the else branch.
        if (code.text == "4343") {
            nbLevel.GetComponent<Image>().sprite = levelDone;
            yield return new WaitForSeconds(1);
            Destroy (this.gameObject);
            DGame.i = true;
        }
        else{
            x.SetActive(false);
            yield return new WaitForSeconds(.5f);
            code.text = string.Empty;
            x.SetActive(true);
        }
	}

    public void Button1()
    {
        code.text = code.text + "1";
        digits = digits + 1;
        if (digits == 4)
        {
            // StartCoroutine runs CheckCode up to its first wait at once, so the comparison sees all
            // four digits.
            StartCoroutine(CheckCode());
            digits = 0;
        }
    }
    /// <summary>
    /// This is the same as Button1, with the digit 2.
    /// </summary>
    public void Button2()
    {
        code.text = code.text + "2";
        digits = digits + 1;
        if (digits == 4)
        {
            StartCoroutine(CheckCode());
            digits = 0;
        }
    }

    public void Button3()
    {
        code.text = code.text + "3";
        digits = digits + 1;
        if (digits == 4)
        {
            StartCoroutine(CheckCode());
            digits = 0;
        }
    }

    public void Button4()
    {
        code.text = code.text + "4";
        digits = digits + 1;
        if (digits == 4)
        {
            StartCoroutine(CheckCode());
            digits = 0;
        }
    }

    public void Button5()
    {
        code.text = code.text + "5";
        digits = digits + 1;
        if (digits == 4)
        {
            StartCoroutine(CheckCode());
            digits = 0;
        }
    }

    public void Button6()
    {
        code.text = code.text + "6";
        digits = digits + 1;
        if (digits == 4)
        {
            StartCoroutine(CheckCode());
            digits = 0;
        }
    }

    public void Button7()
    {
        code.text = code.text + "7";
        digits = digits + 1;
        if (digits == 4)
        {
            StartCoroutine(CheckCode());
            digits = 0;
        }
    }

    public void Button8()
    {
        code.text = code.text + "8";
        digits = digits + 1;
        if (digits == 4)
        {
            StartCoroutine(CheckCode());
            digits = 0;
        }
    }

    /// <summary>
    /// This follows the same pattern with 9; no handler adds a 0, so codes use only the digits 1 to
    /// 9.
    /// </summary>
    public void Button9()
    {
        code.text = code.text + "9";
        digits = digits + 1;
        if (digits == 4)
        {
            StartCoroutine(CheckCode());
            digits = 0;
        }
    }

}
