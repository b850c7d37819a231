/*
 * Moves the rideable sea creature up, down and back to the surface, and tunes its speed to its
 * height. MoveUp, MoveDown and DontMove set private flags that Update acts on each frame. World y
 * 89 is the threshold: below it the rider swims at speed 6 and cannot fire. At or above it the
 * rider moves at speed 3, and its local y is held at 90 once firing is enabled. The attack
 * animation is requested by flag and played once on the next frame.
 */
using UnityEngine;

public class DolphinRide : MonoBehaviour
{

    private bool isSharkUp ;
	private bool isMovingDown ;

    Vector3 myDirection = Vector3.zero;
    private Animation swing;
    public static bool eatfish ;
    public static bool swinganimation ;
    public static bool isSwingRide ;

	void Start ()
    {
        eatfish = false;
	    isSharkUp = false;
		isMovingDown = false;
        swinganimation = false;
        swing = gameObject.GetComponent<Animation>();
        isSwingRide = false;
        Constant.isFireStart = false;
        character = gameObject.GetComponent<CharacterController>();
        // Stores the controller's starting speed in the shared field before Update overwrites it
        // with 6 or 3.
        Constant.fishSpeed = gameObject.GetComponent<ThidPersonExampleController>().MovementSpeed;
	
	}

    private CharacterController character;

    void Update ()
    {
       
        if (isSharkUp)
        {
          
            // The rider climbs 10 units per second while its world y is below 89. After that,
            // local y snaps to 90 and firing is enabled through the shared Constant.isFireStart.
            if (gameObject.transform.position.y < 89)
            {
                Constant.isFireStart = false;
                transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + 10 * Time.deltaTime, transform.localPosition.z);
            }
            else if (gameObject.transform.position.y >= 89)
            {
                Constant.isFireStart = true;
                transform.localPosition = new Vector3(transform.localPosition.x, 90, transform.localPosition.z);
            }
        }



        // Descent needs both this script's own flag and ChangeAimColor's report that the floor is
        // more than 2 units below.
        if (isMovingDown && Constant.isPlayerMovingDown)
        {
          
            Debug.Log("Moving Down....");
            Constant.isFireStart = false;
            transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - 10 * Time.deltaTime, transform.localPosition.z);
        }



        if (gameObject.transform.position.y < 89)
        {
            Constant.fishSpeed = 6;
            Constant.isFireStart = false;
            gameObject.GetComponent<ThidPersonExampleController>().MovementSpeed = Constant.fishSpeed;
        }
        else
        {
            // While firing is enabled above the threshold, local y is pinned at 90 every frame,
            // which holds the rider at the surface.
            Constant.fishSpeed = 3;
            gameObject.GetComponent<ThidPersonExampleController>().MovementSpeed = Constant.fishSpeed;
            if (Constant.isFireStart == true)
            {
                transform.localPosition = new Vector3(transform.localPosition.x, 90, transform.localPosition.z);
            }
        }

        if (isSwingRide == true)
        {
            // The flag is cleared right after Play, so each OnDolphinRide call starts the
            // animation once.
            swing.Play("Swim attack 2");
            isSwingRide = false;
        }

    }

    public void OnDolphinRide()
    {
        isSwingRide = true;
    }

    public void MoveUp(bool val)
    {
        isSharkUp = val;
        if (isSharkUp == true)
        {
         
        }
        Debug.Log("Hello...");
    }

    /// <summary>
    /// Clears both movement flags, but the height-based speed and pinning in Update continue.
    /// </summary>
    public void DontMove()
    {
        isSharkUp = false;
        isMovingDown = false;
    }

    public void MoveDown(bool val)
    {
        isMovingDown = val;
    }
}
