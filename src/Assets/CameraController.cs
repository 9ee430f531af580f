/*
 * Turns this transform by the accumulated mouse movement each frame, and holds it still while
 * ExitController._isLoading is set.
 */
using UnityEngine;

public class CameraController : MonoBehaviour
{
    Transform _transform;

    [SerializeField] float cameraRotation;
    Vector3 rot;

    private void Awake()
    {
        _transform = transform;
    }
    private void Update()
    {
        if (ExitController._isLoading == false)
        {
            // The mouse Y axis is negated, so moving the mouse up pitches the view up.
            rot.x += -Input.GetAxis("Mouse Y") * cameraRotation;
            rot.y += Input.GetAxis("Mouse X") * cameraRotation;
            _transform.localEulerAngles = rot;
        }
    }
}
