using UnityEngine;

public class Inertia : MonoBehaviour {


    public Vector3 speed;
    public Vector3 avgSpeed;
    private bool dragging;
    private Vector3 targetSpeedX; 

    public float rotationSpeed;
    public float lerpSpeed;

    Touch theTouch; 

    public Transform refObject;

	// Use this for initialization
	void Start () {

        // Fields are declared but Update does nothing yet, so no inertia is applied.
        dragging = false;

    }
	
	// Update is called once per frame
	void Update () {

	}
}
