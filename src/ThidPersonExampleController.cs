using UnityEngine;

/// <summary>
/// The rider's controller: every frame it turns by the horizontal input axis and swims forward
/// along its facing at MovementSpeed, which DolphinRide sets by depth.
/// </summary>
public class ThidPersonExampleController : MonoBehaviour
{
    public float MovementSpeed = 3f;
    private float turnSpeed = 90f;
    private CharacterController character;

    void Start()
    {
        character = GetComponent<CharacterController>();
    }

    void Update()
    {
        transform.Rotate(0, Input.GetAxis("Horizontal") * turnSpeed * Time.deltaTime, 0);
        character.Move(transform.forward * MovementSpeed * Time.deltaTime);
    }
}
