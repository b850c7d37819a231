/*
 * Casts a 100-unit ray along this object's down axis each frame. When the ray hits an object
 * tagged "floor", it sets the shared Constant.isPlayerMovingDown flag, which DolphinRide reads to
 * allow descent.
 */
using UnityEngine;

public class ChangeAimColor : MonoBehaviour 
{
    RaycastHit hit ;
    float dis;

    void Start ()
    {
	
	}
	
	void Update () 
    {
        if (Physics.Raycast(gameObject.transform.position, -gameObject.transform.up, out hit, 100))
        {
            Debug.DrawRay(gameObject.transform.position, -gameObject.transform.up * 100, Color.green);
            dis = hit.distance;
            if (hit.transform.gameObject.tag == "floor")
            {
                // Farther than 2 units allows moving down, and nearer than 2 forbids it. At
                // exactly 2 the flag keeps its previous value.
                if (dis < 2)
                {
                    Constant.isPlayerMovingDown = false;
                }

                if (dis > 2)
                {
                    Constant.isPlayerMovingDown = true;
                }
            }
        }
    }
}
