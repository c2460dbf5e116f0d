/*
 * Waits for the truck to stop inside this trigger zone, then plays one boy's navmesh walk and
 * either hands over to the next parking target or ends the level. OnTriggerStay starts logic once,
 * guarded by flag, and hides the zone's marker and minimap item on every qualifying step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OnTriggerEnter5 : MonoBehaviour
{
    public GameObject boy, boy1, boy2, boy3, canvas, map,coll,coll1,coll2,parking,parkcol,parking1,parking2,nexttarget,parkingblue;
    private bool flag = true;

    void Start()
    {
       
    }



    // Update is called once per frame
    void Update()
    {
       
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Truck")
        {
            // Speed comes from the first RCCCarControllerV2 in the scene. Under 0.5 counts as
            // stopped.
            if (FindObjectOfType<RCCCarControllerV2>().gameObject.GetComponent<Rigidbody>().velocity.magnitude < 0.5f)
            {
                Debug.Log("ourgamecompleted");
                Debug.Log("ani");
                // Keeps the children's sound and walk from restarting on every step.
                if (flag)
                {
                    flag = false;
                    PlayChildrens();
                    StartCoroutine (logic());
                }
                parkingblue.SetActive(false);
                GetComponent<bl_MiniMapItem>().HideItem();
            }
        }
    }

    void PlayChildrens()
    {
        GameObject.Find("childrensound2").GetComponent<AudioSource>().Play();
    }

    IEnumerator logic()
    {
        canvas.SetActive(false);
        map.SetActive(false);
        GameObject.Find("boy_anim (15)").GetComponent<navmesh>().enabled =true;
        yield return new WaitForSeconds(10.5f);
        boy.SetActive(false);
        canvas.SetActive(true);
        map.SetActive(true);
        parking1.SetActive(false);
        // If nexttarget is assigned, the next zone is revealed and this one is deactivated, which
        // also stops its trigger callbacks. If none is assigned, this zone is the last one and
        // completes the level.
        if(nexttarget != null)
        {
            nexttarget.SetActive(true);
            parking2.SetActive(false);
            gameObject.SetActive(false);
        }
        else
        {
            GameObject.Find("GameLogic").SendMessage("OnLevelComplete", 0, SendMessageOptions.DontRequireReceiver);
            GameObject.Find("GAMECOMPLETE").GetComponent<AudioSource>().Play();
        }

    }
    /// <summary>
    /// Walks boy_anim (16) for 8.5 s with the canvas hidden, then hides boy1 and parking2.
    /// </summary>
    IEnumerator logic1()
    {
        canvas.SetActive(false);
        GameObject.Find("boy_anim (16)").GetComponent<navmesh>().enabled = true;
        yield return new WaitForSeconds(8.5f);
        boy1.SetActive(false);
        canvas.SetActive(true);
        parking2.SetActive(false);
    }
    
}
