/*
 * Spins this object about Y by tolnadeSpeed degrees each frame, in the direction rotateChange
 * selects, and sets part03's X tilt to match.
 */
using UnityEngine;

public class shooterScript : MonoBehaviour {

    public float tolnadeSpeed;
    public bool rotateChange;

    int i;

    public GameObject part03;

	// Use this for initialization
	void Start () {

	
	}
	
	// Update is called once per frame
	void Update () {

        if (rotateChange)
        {
            // The step is per frame with no Time.deltaTime, so degrees per second are tolnadeSpeed
            // times the frame rate.
            transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y + tolnadeSpeed , 0);
            part03.transform.localEulerAngles = new Vector3(270, 0, 0);

        }
        else
        {
            // This branch turns the other way and holds Z at 180.
            transform.localEulerAngles = new Vector3(0, transform.localEulerAngles.y - tolnadeSpeed , 180);
            part03.transform.localEulerAngles = new Vector3(90, 0, 0);
        }
            


    }


}
