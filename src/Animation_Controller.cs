using UnityEngine;

public class Animation_Controller : MonoBehaviour {
    public GameObject Anim1;
    public GameObject Gameplay;

	// Use this for initialization
	void Start () {
        Anim1.SetActive(true);
        // Marks the intro as played as soon as it starts, not when it ends.
        PlayerPrefs.SetString("Animation", "Played");
    }

    // Update is called once per frame
    void Update () {
		
	}
}
