/*
 * Shows the instruction sprite for the chosen language, swaps another image between two sprites by
 * polling device tilt, and ends the level when the typed answer matches. Start launches CheckTilt,
 * which loops for the object's lifetime, and Input2 destroys the object and sets DGame.i.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Y12level : MonoBehaviour {
    public Image text;
    public Image image;
    public Sprite frenchSprite;
    public Sprite englishSprite;
    public Text input;
    public Sprite retourné;
    public Sprite normal;

    void Start()
    {
        //Gestionnaire de langue
        if (ZGameManager.french == true)
        {
            text.sprite = frenchSprite;
        }
        else
        {
            text.sprite = englishSprite;
        }
            StartCoroutine(CheckTilt());
    }

    IEnumerator CheckTilt()
    {
        while (true)
        {
                        
            // The wait scales with the frame time at the moment it is created: at 60 fps, 8.5 ×
            // about 0.0167 gives roughly 0.14 s between checks.
            yield return new WaitForSeconds(8.5f * Time.deltaTime);
            if (Input.acceleration.x < .2f)
            {
                if (Input.acceleration.x > -.2f)
                {
                    if (Input.acceleration.y < .2f)
                    {
                        if (Input.acceleration.y > -.25f)
                        {
                            if (Input.acceleration.z > .7f)
                            {
                                image.sprite = retourné;
                                // Skipping the reset below keeps the flipped sprite only while the
                                // device stays in this pose.
                                continue;
                            }

                        }

                    }
                }
            }
            image.sprite = normal;
        }

    }

    public void Input2()
    {
        if (input.text.ToLower() == "donuts") {
            Destroy(this.gameObject);
            // Destroy takes effect at the end of the frame, so this line still runs.
            DGame.i = true;
        }
    }
}
