/*
 * Detects a short single-finger tap and starts a close-up camera move toward the point where a ray
 * through the tap hits scene geometry.
 */
using UnityEngine;

public class TapToStartAutoCamera : MonoBehaviour
{
    private CameraManager _CameraManager;

    [SerializeField]
    private float _TimeToDetectTap = 0.2f;
    /// <summary>
    /// Starts above the threshold so that a release without a seen Began is never a tap; each reset
    /// to 1 cancels a pending tap.
    /// </summary>
    private float _Counter = 1f;

    void Awake()
    {
        _CameraManager = FindObjectOfType<CameraManager>();
    }

    void Update()
    {
        if (Input.touchCount == 1)
        {
            if (Input.touches[0].phase == TouchPhase.Began)
            {
                _Counter = 0f;
            }
            else if (Input.touches[0].phase == TouchPhase.Stationary)
            {
                // Only stationary frames add time, and a Moved phase falls to the last branch and
                // cancels. For example, 0.15 s held still then released counts as a tap, while
                // 0.25 s does not.
                _Counter += Time.deltaTime;
            }
            else if (Input.touches[0].phase == TouchPhase.Ended)
            {
                if (_Counter <= _TimeToDetectTap)
                {
                    Ray ray = Camera.main.ScreenPointToRay(Input.touches[0].position);
                    RaycastHit hit;
                    // A ray that hits nothing starts no camera move.
                    if (Physics.Raycast(ray, out hit))
                        _CameraManager.StartCameraClose(hit.point);
                    _Counter = 1f;
                }
                else
                    _Counter = 1f;
            }
            else
                _Counter = 1f;
        }
        else
            _Counter = 1f;
    }
}
