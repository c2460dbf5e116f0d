 using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OnTriggerEnter : MonoBehaviour
{
    public GameObject boy,boy1,boy2,canvas,map,parkingblue;
    private bool flag = true;

    void Start()
    {
    }
    

    // Update is called once per frame
    void Update()
    {
       
    }
    /// <summary>
    /// Called every physics step while the truck overlaps the zone, so everything below repeats
    /// until it leaves. Only the sound and the walk are guarded by flag.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Truck")
        {
            // Below 0.5 units per second the truck counts as parked.
            if (FindObjectOfType<RCCCarControllerV2>().gameObject.GetComponent<Rigidbody>().velocity.magnitude < 0.5f)
            {
                Debug.Log("ourgamecompleted");
                Debug.Log("ani");
                // Keeps the children's sound and walk from restarting on every step.
                if(flag)
                {
                    flag = false;
                    PlayChildrens();
                    StartCoroutine(nav());
                }
                parkingblue.SetActive(false);

                GameObject.Find("BG").GetComponent<AudioSource>().Stop();
                GameObject.Find("BG1").GetComponent<AudioSource>().Stop();
                FindObjectOfType<RCCCarControllerV2>().EngineSoundOff();
            }
        }
    }

    void PlayChildrens()
    {
        GameObject.Find("childrensound2").GetComponent<AudioSource>().Play();
    }

    IEnumerator nav()
    {

        map.SetActive(false);
        canvas.SetActive(false);
     
        boy.GetComponent<navmesh>().enabled = true;
        boy1.GetComponent<navmesh>().enabled = true;
        boy2.GetComponent<navmesh>().enabled = true;
        // Timeline: boy1 and boy2 vanish at 7 s, boy at 17.5 s (7 + 10.5), then the level
        // completes.
        yield return new WaitForSeconds(7f);

        boy1.SetActive(false);
        boy2.SetActive(false);
        yield return new WaitForSeconds(10.5f);
        boy.SetActive(false);
        // DontRequireReceiver means no error if GameLogic has no OnLevelComplete method.
        GameObject.Find("GameLogic").SendMessage("OnLevelComplete", 0, SendMessageOptions.DontRequireReceiver);
        GameObject.Find("GAMECOMPLETE").GetComponent<AudioSource>().Play();
    }

    IEnumerator Anim()
    {
       
        yield return new WaitForSeconds(1);
        GetComponent<Animator>().SetBool("IsWalking", true);
        GetComponent<Animator>().SetBool("IsDance", true);
        yield return new WaitForSeconds(8f);
        GameObject.Find("GameLogic").SendMessage("OnLevelComplete", 0, SendMessageOptions.DontRequireReceiver);
    }
}
