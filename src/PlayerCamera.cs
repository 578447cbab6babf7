/*
 * Mouse look: horizontal movement yaws the player transform, while vertical movement pitches this
 * transform, with pitch tracked separately and clamped.
 */
using UnityEngine;

public class PlayerCamera : MonoBehaviour
{
    [SerializeField] Transform player;

    [SerializeField] float mouseSensitivity;
    float cameraPitch;

    void Start()
    {
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;
    }

    void Update()
    {
        float deltaX = Input.GetAxis("Mouse X") * mouseSensitivity * Time.deltaTime;
        float deltaY = Input.GetAxis("Mouse Y") * mouseSensitivity * Time.deltaTime;

        // Pitch is clamped to ±90, and on overshoot that frame's vertical turn is dropped; for
        // example, a pitch of 88 plus 5 is stored as 90 with no rotation applied.
        cameraPitch += deltaY;
        if(cameraPitch > 90f)
        {
            cameraPitch = 90f;
            deltaY = 0f;
        }
        if(cameraPitch < -90f)
        {
            cameraPitch = -90f;
            deltaY = 0f;
        }

        player.Rotate(Vector3.up * deltaX);
        transform.Rotate(Vector3.left * deltaY);
    }
}
