using UnityEngine;

public class RotateBehaviour : MonoBehaviour {

    public Vector3 RotationAmount;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // RotationAmount is in degrees per second. (0, 90, 0) turns a quarter per second at any
        // frame rate.
        transform.Rotate(RotationAmount * Time.deltaTime);
	}
}
