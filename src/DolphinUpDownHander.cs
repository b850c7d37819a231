/*
 * The component's Start, moveDown and Update methods all have empty bodies, so it has no effect at
 * runtime.
 */
using UnityEngine;

public class DolphinUpDownHander : MonoBehaviour
{
	void Start ()
    {
	}
	
	void moveDown ()
    {
	
	}

	void Update ()
    {
	
	}
}
