/*
 * A collectible ring: a FishFront-tagged collider entering its trigger plays the clip, hides the
 * ring and its first child, adds one to Constant.RingCount and destroys the ring after one second.
 */
using UnityEngine;
using UnityEngine.UI;

public class RingCollection : MonoBehaviour 
{
  
    public AudioClip clip;
    void OnTriggerEnter(Collider col)
    {
        Debug.Log("Calling this...");
        if (col.gameObject.tag == "FishFront")
        {
            AudioManager._Instance.OnHuntingFishSound(clip);
            gameObject.GetComponent<BoxCollider>().enabled = false;
            gameObject.GetComponent<MeshRenderer>().enabled = false;
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
            Constant.RingCount = Constant.RingCount + 1;
            Destroy(gameObject,1);
        }
        
    }
}
