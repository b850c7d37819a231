/*
 * Kills a target fish when something tagged "FishFront" enters its trigger. It plays an optional
 * death sound through AudioManager and adds one to the shared kill count that GamePlayController
 * checks. It then spawns a blood effect at the fish's own position and destroys both after a short
 * delay.
 */
using UnityEngine;

public class FishKill : MonoBehaviour 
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
         // Disabling the collider stops further trigger events, so one fish cannot count twice
         // during the 2.2 seconds before it is destroyed. Hiding child 0 makes it vanish at once.
         gameObject.GetComponent<CapsuleCollider>().enabled = false;
         gameObject.transform.GetChild(0).gameObject.SetActive(false);
         Constant.RingCount++;
         GameObject temp= Instantiate(blood,gameObject.transform.position,gameObject.transform.rotation);
         Destroy(temp, 2f);
         // The fish outlives its blood effect by 0.2 seconds.
         Destroy(gameObject, 2.2f);
        }
    }
}
