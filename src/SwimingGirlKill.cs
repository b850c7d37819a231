/*
 * On a FishFront-tagged trigger entry, optionally plays a death clip, disables a capsule collider
 * and the skin object, adds one to Constant.RingCount and spawns blood at the entering collider's
 * position and rotation.
 */
using UnityEngine;
using UnityEngine.UI;

public class SwimingGirlKill : MonoBehaviour
{
    public AudioClip dieSound;
   
    public GameObject blood;
    public GameObject skin;

    void OnTriggerEnter(Collider col)
    {
       if (col.gameObject.tag == "FishFront")
        {

            if (dieSound)
            {
                AudioManager._Instance.OnHuntingFishSound(dieSound);
            }
        
            if (gameObject.GetComponentInChildren<CapsuleCollider>())
            {
                gameObject.GetComponentInChildren<CapsuleCollider>().enabled = false;
            }
            if (skin)
            {
                skin.SetActive(false);
            }
            
            Constant.RingCount = Constant.RingCount + 1;
            GameObject b = Instantiate(blood, col.gameObject.transform.position, col.gameObject.transform.rotation);
			Destroy(b,2);
			// Needs a parent transform; the parent outlives the blood by 0.2 seconds.
			Destroy(gameObject.transform.parent.gameObject,2.2f);
        }
    }

}
