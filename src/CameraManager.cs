using UnityEngine;

/// <summary>
/// Sits on the camera. From StartCameraClose on, the camera moves toward the point over the
/// following frames and stops _Distance in front of it.
/// </summary>
public class CameraManager : MonoBehaviour
{
    [SerializeField]
    private float _Speed = 2f;
    [SerializeField]
    private float _Distance = 1f;

    private bool _Moving;
    private Vector3 _Target;

    public void StartCameraClose(Vector3 point)
    {
        // The stop lies on the line from the camera to the point.
        _Target = point - (point - transform.position).normalized * _Distance;
        _Moving = true;
    }

    void Update()
    {
        if (!_Moving)
            return;

        transform.position = Vector3.MoveTowards(transform.position, _Target, _Speed * Time.deltaTime);
        _Moving = Vector3.Distance(transform.position, _Target) > 0f;
    }
}
