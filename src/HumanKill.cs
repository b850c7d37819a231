/*
 * Kills a human target when something tagged "FishFront" enters its trigger, in the same way as
 * FishKill. It plays an optional sound, disables its collider so it counts once, hides child 0 and
 * increments Constant.RingCount. It differs in two ways: it tolerates a missing CapsuleCollider,
 * and it spawns blood at the attacker's position instead of its own.
 */
using UnityEngine;

public class HumanKill : MonoBehaviour
{
    public AudioClip dieSound;
    public GameObject blood;

    void OnTriggerEnter(Collider col)
    {
        Debug.Log("Calling this...");
       
        if (col.gameObject.tag == "FishFront")
        {
             if (dieSound)
             {
                 AudioManager._Instance.OnHuntingFishSound(dieSound);
              }
             if(gameObject.GetComponent<CapsuleCollider>())
             {
                 gameObject.GetComponent<CapsuleCollider>().enabled = false;
             }
         gameObject.transform.GetChild(0).gameObject.SetActive(false);
         Constant.RingCount++;
         // The blood appears where the colliding object is, not where this target stands.
         GameObject temp = Instantiate(blood, col.gameObject.transform.position, col.gameObject.transform.rotation);
         Destroy(temp, 2f);
         Destroy(gameObject, 2.2f);
        }
    }
}
