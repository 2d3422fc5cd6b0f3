/*
 * Detects a touch tracing a loop through four rectangles. Each frame the first touch is converted
 * to world space and tested against every rect. A rect whose index differs from the last recorded
 * digit appends that index to list. Once list holds five or more digits, it must be a closed loop
 * in either direction or it is cleared.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Y25level : MonoBehaviour {

	public Image text;
	public Image test;
	public Sprite frenchSprite;
	public Sprite englishSprite;

	Camera cam;

	public RectTransform[] rect = new RectTransform[4];

	string list = string.Empty;
	static Dictionary<string, int> aa;

	void Start () 
	{
		cam = GameObject.Find("Main Camera").GetComponent<Camera>();
		list = string.Empty;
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
		if (Input.touchCount > 0)
		{
			Vector2 p = Input.GetTouch(0).position;
            p = cam.ScreenToWorldPoint(p);

			for (int i = 0; i < rect.Length; i ++)
			{
				if (RectTransformToScreenSpace(rect[i]).Contains(p))
				{
					if (list == string.Empty) list += i.ToString();
					else
					{
                        // Only a change of rectangle is recorded, so a finger resting on rect 2
                        // for many frames adds a single "2".
                        if (list.Substring(list.Length - 1, 1) != i.ToString()) list += i.ToString();
					}
				}
			}
		}

		
		if (list.Length > 4)
        {
            switch (list)
            {
                // The four strings from here walk forward (0→1→2→3) from each start and end where
                // they began, e.g. "01230".
                case "01230": Win();break;
                case "12301": Win();break;
                case "23012": Win();break;
                case "30123": Win();break;

                // The four strings from here are the same loops traced backward, e.g. "03210".
                case "32103": Win();break;
                case "21032": Win();break;
                case "10321": Win();break;
                case "03210": Win();break;
                default: list = string.Empty; break;
            }
        }
	}

	void Win()
	{
		Destroy(this.gameObject);
		DGame.i = true;
		print("win");
		list = string.Empty;
	}

	/// <summary>
	/// Builds a rect centred on the world position, sized by rect size times lossyScale. Example:
	/// 100×100 at scale 0.01 centred on (1,2) spans (0.5,1.5) to (1.5,2.5).
	/// </summary>
	public static Rect RectTransformToScreenSpace(RectTransform transform)
    {
        Vector2 size = Vector2.Scale(transform.rect.size, transform.lossyScale);
        return new Rect(transform.position.x - (size.x * 0.5f), transform.position.y - (size.y * 0.5f), size.x, size.y);
    }
}
