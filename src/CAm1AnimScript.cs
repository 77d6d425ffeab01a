using UnityEngine;

/// <summary>
/// Turns on cutscene enemies by index.
/// </summary>
public class CAm1AnimScript : MonoBehaviour {
    public GameObject[] Enemy;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public void ActiveEnemy1(int N)
    {
        // N must be within Enemy's length. Enemies are only enabled here.
        Enemy[N].SetActive(true);
    }
}
