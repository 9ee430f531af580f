/*
 * Moves the player with a CharacterController relative to the main camera's facing. On enable it
 * sets 60 fps and locks the cursor. Whenever the Anomary object becomes active, it puts the player
 * back at a fixed start spot.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    [SerializeField] float _moveSpeed;
    int VectorX;
    int VectorY;
    [SerializeField] Vector3 _moveVelocity;
    [SerializeField] Transform targetTransform;
    CharacterController _characterController;
    Rigidbody _rb;
    [SerializeField] float _horizontal;
    [SerializeField] float _vertical;
    [SerializeField] float _gravity;
    [SerializeField] Material _material;
    [SerializeField] Texture2D textures2D;
    [SerializeField] GameObject Anomary;
    [SerializeField] Material Button;
    [SerializeField] Texture2D ButtonTex;


    Transform _transform;
    private void OnEnable()
    {
        Application.targetFrameRate = 60;
        // _isLoading is static and outlives scene loads, so it is cleared here to leave the new
        // scene unfrozen.
        ExitController._isLoading = false;
        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;
    }
    void Start()
    {
        // These materials have their textures swapped by ExitController and SuitController, so
        // Start sets the starting textures again.
        _material.SetTexture("_MainTex", textures2D);
        Button.SetTexture("_MainTex", ButtonTex);
        _transform = transform;
        _rb = GetComponent<Rigidbody>();
        _characterController = GetComponent<CharacterController>();
    }
    void FixedUpdate()
    {
        if (ExitController._isLoading == false)
        {
            if (_characterController.isGrounded)
            {
                _horizontal = Input.GetAxisRaw("Horizontal") * _moveSpeed;
                _vertical = Input.GetAxisRaw("Vertical") * _moveSpeed;
                // Input is read only while grounded. In the air the previous horizontal velocity
                // carries on.
                _moveVelocity = _vertical * Camera.main.transform.forward + _horizontal * Camera.main.transform.right;
            }
            else
            {
                _gravity = Physics.gravity.y * Time.deltaTime;
                _moveVelocity.y = _gravity;
            }
            _characterController.SimpleMove(_moveVelocity);

        }
    }

    private void Update()
    {
        // Anomary becoming active is the signal to reset. The controller is disabled so that it
        // does not override the direct position assignment.
        if (Anomary.activeSelf)
        {
            _characterController.enabled = false;
            this.transform.position = new Vector3(-0.07f, -0.177f, -3.97f);
            this.transform.GetChild(0).rotation = Quaternion.identity;
            _characterController.enabled = true;
            // Deactivating the object makes the reset happen once per signal.
            Anomary.SetActive(false);
        }
    }
}
