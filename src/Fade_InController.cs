/*
 * Each time the object is enabled, fades the attached UI Image from transparent to opaque black,
 * raising alpha by 0.75 per second, about 1.33 seconds in all.
 */
using System.Collections;
using UnityEngine;

public class Fade_InController : MonoBehaviour {

	void Awake () {
		
	}

    void OnEnable()
    {
        StartCoroutine(fadeIn());
        Debug.Log("Fading in");
    }

    IEnumerator fadeIn()
    {
        Color col = Color.black;
        col.a = 0;
        while (col.a != 1)
        {
            col.a = Mathf.MoveTowards(col.a, 1, .75f*Time.deltaTime);
            GetComponent<UnityEngine.UI.Image>().color = col;
            yield return null;
        }

    }
}
