/*
 * Moves a player object for animation hooks: SlideDown and StopSlideDown toggle a flag that makes
 * Update move it down 1.5 units per second in its own space, and Jump reparents it to this
 * object's parent and fires its Jump trigger.
 */
using UnityEngine;

public class Cam4_Controller : MonoBehaviour {
    public GameObject Player;
    bool M_Down;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        if (M_Down)
        {
            Player.transform.Translate(Vector3.down * Time.deltaTime * 1.5f);
        }
    }
    public void SlideDown()
    {

        M_Down = true;
    }
    public void Jump()
    {
        Player.transform.parent = this.gameObject.transform.parent;
        Player.GetComponent<Animator>().SetTrigger("Jump");
    }
    public void StopSlideDown()
    {
        M_Down = false;
    }
}
