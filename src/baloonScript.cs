/*
 * A kinematic balloon that, when a FishFront-tagged collider enters, plays its clip, turns on
 * gravity and physics, and receives one upward push of acceleration val.
 */
using UnityEngine;

public class baloonScript : MonoBehaviour {

    private Rigidbody rb;
    public AudioClip clip;
    float val = 300f;
	// Use this for initialization
	void Start ()
    {
        rb = GetComponent<Rigidbody>();
        
	}
	
	void OnTriggerEnter (Collider col)
    {
	   if(col.gameObject.tag == "FishFront")
        {
            AudioManager._Instance.OnHuntingFishSound(clip);
            rb.useGravity =true;
            rb.isKinematic = false;
            rb.AddForce(Vector3.up * val, ForceMode.Acceleration);
        }
	}
}
