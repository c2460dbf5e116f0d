 /*
  * Runs a timed intro when the scene starts, then plays an ending once the truck stops inside this
  * trigger zone. levelstart hides the HUD (canvas and map), shows three boys and starts their
  * navmesh walk, and after 22 seconds hides them, restores the HUD and swaps coll for coll2.
  * OnTriggerStay starts navigation once, guarded by flag, and navigation walks three more boys
  * before reporting level completion.
  */
 using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class OnTriggerEnter4 : MonoBehaviour
{

    public GameObject boy, boy1, boy2, boy3,boy4,boy5, canvas, map,coll,coll2,parkingblue;
    private bool flag = true;

    void Start()
    {
        StartCoroutine(levelstart());
    }

    IEnumerator levelstart()
    {
        yield return new WaitForSeconds(0.5f);
       
        
        coll2.SetActive(false);
        canvas.SetActive(false);
        map.SetActive(false);
        boy.SetActive(true);
        boy1.SetActive(true);
        boy2.SetActive(true);
        yield return new WaitForSeconds(1.7f);
        // GameObject.Find only returns active objects, so these lookups rely on the boys being
        // active. The 1.7 s wait comes before their walks begin.
        GameObject.Find("boy_anim (9)").GetComponent<navmesh>().enabled = true;
        GameObject.Find("boy_anim (10)").GetComponent<navmesh>().enabled = true;
        GameObject.Find("boy_anim (11)").GetComponent<navmesh>().enabled = true;
        yield return new WaitForSeconds(22);
        boy.SetActive(false);
        boy1.SetActive(false);
        boy2.SetActive(false);
        canvas.SetActive(true);
        map.SetActive(true);
        coll.SetActive(false);
        coll2.SetActive(true);



    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnTriggerStay(Collider other)
    {
        if (other.gameObject.tag == "Truck")
        {
            // Speed is read from the first RCCCarControllerV2 found in the scene, not from other.
            // Below 0.5 counts as parked, so 0.3 passes and 0.6 does not.
            if (FindObjectOfType<RCCCarControllerV2>().gameObject.GetComponent<Rigidbody>().velocity.magnitude < 0.5f)
            {
                Debug.Log("ourgamecompleted");
                Debug.Log("ani");
                // Keeps the children's sound and walk from restarting on every step.
                if (flag)
                {
                    flag = false;
                    PlayChildrens();
                    StartCoroutine(navigation());
                }
                // These lines run on every physics step while the truck stays stopped here.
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

    IEnumerator navigation()
    {
        yield return new WaitForSeconds(0.11f);
        canvas.SetActive(false);
        map.SetActive(false);

        boy3.SetActive(true);
        boy4.SetActive(true);
        // This wait and the zero-second wait below each suspend until a later frame, after the
        // objects just activated are in place. OnLevelComplete is sent about 13.1 s after the
        // stop.
        yield return new WaitForSeconds(0.01f);

        GameObject.Find("boy_anim (12)").GetComponent<navmesh>().enabled = true;
        GameObject.Find("boy_anim (13)").GetComponent<navmesh>().enabled = true;
        yield return new WaitForSeconds(3f);

        boy5.SetActive(true);
        yield return new WaitForSeconds(0);

        GameObject.Find("boy_anim (14)").GetComponent<navmesh>().enabled = true;
        yield return new WaitForSeconds(10f);
        GameObject.Find("GameLogic").SendMessage("OnLevelComplete", 0, SendMessageOptions.DontRequireReceiver);
        GameObject.Find("GAMECOMPLETE").GetComponent<AudioSource>().Play();
    }
}
