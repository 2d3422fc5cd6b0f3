using UnityEngine;

public class DGame : MonoBehaviour {

	public static bool i;
	public GameObject[] levels;

	private int current;

	void Start () 
	{
		i = false;
		Instantiate(levels[0], transform);
	}

	void Update () 
	{
		// A solved level sets i: the next one is shown, and none after the last.
		if (i)
		{
			i = false;
			current++;
			if (current < levels.Length)
			{
				Instantiate(levels[current], transform);
			}
		}
	}
}
