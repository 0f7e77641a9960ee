using UnityEngine;

/// <summary>
/// First-person controller on the "Player" object, which also carries the main Camera. Other
/// scripts read and write hp and read AtackMode.
/// </summary>
public class Player : MonoBehaviour
{
    public int hp = 100;
    public bool AtackMode;

    public float mouseSensitivity = 2;
    public float walkSpeed = 5;
    public float runSpeed = 10;
    public float jumpSpeed = 6;
    public float boostJumpSpeed = 12;
    public float gravity = 20;

    CharacterController controller;
    float verticalSpeed;

    void Start()
    {
        controller = GetComponent<CharacterController>();
    }

    void Update()
    {
        // Attack mode lasts while the left mouse button is held.
        AtackMode = Input.GetMouseButton(0);

        // The mouse turns the view on the Player's own transform: "Mouse X" the yaw, "Mouse Y" the
        // pitch.
        Vector3 view = transform.rotation.eulerAngles;
        transform.rotation = Quaternion.Euler(view.x - Input.GetAxis("Mouse Y") * mouseSensitivity, view.y + Input.GetAxis("Mouse X") * mouseSensitivity, 0);

        // W/S/A/D walk along the view's yaw, LeftShift runs.
        float speed = Input.GetKey(KeyCode.LeftShift) ? runSpeed : walkSpeed;
        Vector3 walk = Quaternion.Euler(0, transform.rotation.eulerAngles.y, 0) * new Vector3(Input.GetAxis("Horizontal"), 0, Input.GetAxis("Vertical")) * speed;

        if (controller.isGrounded)
        {
            verticalSpeed = 0;
            // Space jumps; a saved jump boost makes the jump higher and is spent.
            if (Input.GetKeyDown(KeyCode.Space))
            {
                verticalSpeed = jumpSpeed;
                if (PlayerPrefs.GetInt("boost_jump") > 0)
                {
                    PlayerPrefs.SetInt("boost_jump", PlayerPrefs.GetInt("boost_jump") - 1);
                    verticalSpeed = boostJumpSpeed;
                }
            }
        }
        verticalSpeed -= gravity * Time.deltaTime;

        // Scaled by Time.deltaTime, so the pause menu freezes movement.
        controller.Move((walk + Vector3.up * verticalSpeed) * Time.deltaTime);
    }
}
