using UnityEngine;

public class Roll_Wheels : MonoBehaviour {

    /// <summary>
    /// The rim length used below is derived from this, so it must be set before Start runs.
    /// </summary>
    public float wheelDiameter = 1f; //the diameter of the wheel in meters (default value = 1)
    private float wheelLength;      //the length of the wheel's rim (wheelDiameter*3.14159)
    private Vector3 oldPosition;    //the position of the wheel's geometry last update
    private Vector3 newPosition;    //the position of the wheel's geometry this update
    private float distance;         //the distance the wheel's geometry moved this update


	// Use this for initialization
	void Start () {
        //set the initial position of the object
        oldPosition = transform.position;

        //calculate the length of the rim of the wheel
        wheelLength = wheelDiameter * (Mathf.PI);     
	}
	
	// Update is called once per frame
	void Update () {
        //get the new position of the object
        newPosition = transform.position;

        //calculate the distance moved since last update
        distance = Vector3.Distance(oldPosition, newPosition);

        //update the old position of the object
        oldPosition = newPosition;

        //update objects rotation
        transform.Rotate(((distance/wheelLength)*360), 0, 0);
	}
}
