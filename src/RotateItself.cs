using UnityEngine;

public class RotateItself : MonoBehaviour
{
	public float speed;
	private Transform _Transform;
	// Use this for initialization
	void Awake () {
		_Transform = transform;
	}
	
	// Update is called once per frame
	void Update () {
		// speed is in degrees per second around the local Y axis, so 90 makes a quarter turn each
		// second.
		_Transform.Rotate(Vector3.up * speed * Time.deltaTime);
	}
}
