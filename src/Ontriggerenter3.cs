/*
 * Waits for the truck to stop inside this trigger zone, then silences the background music and
 * engine and plays the ending. The ending is the children's sound, three boys walking in two
 * waves, and finally the level-complete message and sound. flag lets the ending start once, while
 * the stops repeat on every qualifying physics step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Ontriggerenter3 : MonoBehaviour
{
    public GameObject canvas, map, boy, boy1, boy2,parkingblue;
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
            // Speed comes from the first RCCCarControllerV2 found, not from other. Under 0.5
            // counts as stopped.
            if (FindObjectOfType<RCCCarControllerV2>().gameObject.GetComponent<Rigidbody>().velocity.magnitude < 0.5f)
            {
                Debug.Log("ourgamecompleted");
                Debug.Log("ani");
                // Keeps the children's sound and walk from restarting on every step.
                if (flag)
                {
                    flag = false;
                    PlayChildrens();
                    StartCoroutine(navig());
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

    IEnumerator navig()
    {
        yield return new WaitForSeconds(1f);
        canvas.SetActive(false);
        boy.SetActive(true);
        boy1.SetActive(true);
        // The brief wait moves on to a later frame before the boys just activated are looked up by
        // name. GameObject.Find only returns active objects.
        yield return new WaitForSeconds(0.01f);

        map.SetActive(false);

        GameObject.Find("boy_anim (4)").GetComponent<navmesh>().enabled = true;
        GameObject.Find("boy_anim (5)").GetComponent<navmesh>().enabled = true;
        yield return new WaitForSeconds(3f);

        boy2.SetActive(true);
        yield return new WaitForSeconds(0);

        GameObject.Find("boy_anim (6)").GetComponent<navmesh>().enabled = true;
        // Level completion comes about 14 s after the stop (1 + 0.01 + 3 + 0 + 10).
        yield return new WaitForSeconds(10f);
        GameObject.Find("GameLogic").SendMessage("OnLevelComplete", 0, SendMessageOptions.DontRequireReceiver);
        GameObject.Find("GAMECOMPLETE").GetComponent<AudioSource>().Play();
    }
}
