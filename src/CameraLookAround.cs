using UnityEngine;

/// <summary>
/// While enabled, turns the camera by the device's tilt less the calibrated
/// GyroscopeManager.GyroDisplacement, _Angle degrees for a whole unit of tilt.
/// </summary>
public class CameraLookAround : MonoBehaviour
{
    [SerializeField]
    private float _Angle = 30f;

    private Quaternion _BaseRotation;

    void Awake()
    {
        _BaseRotation = transform.localRotation;
    }

    void Update()
    {
        Vector2 tilt = (Vector2)Input.acceleration - GyroscopeManager.GyroDisplacement;

        // A tilt to the right (x) turns the view right about Y; a tilt forward (y) turns it up.
        transform.localRotation = _BaseRotation * Quaternion.Euler(-tilt.y * _Angle, tilt.x * _Angle, 0f);
    }
}
