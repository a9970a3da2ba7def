/*
 * Reacts to the rider body's trigger contacts by tag. A Finish contact ends the run and, after a
 * delay, tells MenuManager the level is finished, while ground, untagged and failobject contacts
 * crash the Motorcycle_Controller. Other tags drive level props, collect coins into a shared
 * counter and mark two checkpoints. This state lives in static fields, so every instance and any
 * other script reads the same values, and Start resets only the finish flag and the coin count.
 */
using UnityEngine;
using System.Collections;


public class BodyTrigger : MonoBehaviour
{
    GameObject car;
    /// <summary>
    /// Once set, OnTriggerEnter ignores every later contact until Start runs again.
    /// </summary>
    public static bool finish = false;
	public static bool countchanged; 
	public static bool checkpoint1 = false;
    public static bool checkpoint2 = false;
	public static int count = 0;

	void Start ()
	{ count = 0;
        finish = false;

        // Stops the body from reporting the parent's own collider as a contact.
        if (transform.parent.GetComponent<Collider>())
			Physics.IgnoreCollision(GetComponent<Collider>(), transform.parent.GetComponent<Collider>());
	}

	void OnTriggerEnter(Collider collider)
	{
       
        

        if (finish)
            return;

        // The finish is accepted only while a controller exists and has not crashed;
        // StartCoroutine takes the method by name, so renaming finishcall breaks the delayed call.
        if (collider.gameObject.tag == "Finish" && Motorcycle_Controller.Instance != null && !Motorcycle_Controller.Instance.crash)
        {
            finish = true;
            Motorcycle_Controller.Instance.bodyfreez();
            MenuManager.Instance.FinishedSound();

            Motorcycle_Controller.Instance.isControllable = false;
            Motorcycle_Controller _mController = this.transform.root.GetComponentInChildren<Motorcycle_Controller>();
            _mController.rearWheel.GetComponent<Rigidbody>().freezeRotation = true;
            StartCoroutine("finishcall");

        }

        else if (collider.gameObject.tag == "Untagged" || collider.gameObject.tag == "Ground" )
        {
            // Any collider left untagged counts as a crash surface, and only the first crash is
            // reported because an already crashed controller is skipped.
            if (Motorcycle_Controller.Instance != null && !Motorcycle_Controller.Instance.crash)
            {
                Debug.Log("Crashed with " + collider.gameObject.name);
                Motorcycle_Controller.Instance.Crashed();
            }

        }

        if (collider.gameObject.tag == "animationon")
        {
            collider.transform.GetComponent<Animator>().enabled = true;

        }
        if (collider.gameObject.tag == "rigidbodyon")
        {
            collider.transform.GetChild(0).GetComponent<Rigidbody>().isKinematic = false;

        }



        // The last car touched is remembered so a later finishcar contact can stop its
        // moveforward; before any car contact that stop is skipped.
        if (collider.gameObject.tag == "car")
		{
            car = collider.gameObject;
            car.transform.GetComponent<moveforward>().enabled = true;

        }
        if (collider.gameObject.tag == "finishcar" && car != null)
        {
            car.transform.GetComponent<moveforward>().enabled = false;
        }
        if (collider.gameObject.tag == "destroyobject")
        {
            Destroy(collider.gameObject);


        }

        if (collider.gameObject.tag == "bomb")
        {
            collider.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            collider.gameObject.transform.GetChild(1).gameObject.SetActive(true);
        }
        if (collider.gameObject.tag == "failobject")
        {
            if (Motorcycle_Controller.Instance != null && !Motorcycle_Controller.Instance.crash)
            {
                Motorcycle_Controller.Instance.Crashed();
               
              
            }
        }
         if (collider.gameObject.tag == "coin")
        {
            // Turning off the coin's collider first keeps a second contact from counting it again;
            // countchanged stays set until some other code clears it.
            collider.gameObject.transform.GetComponent<BoxCollider>().enabled = false;
            count++;
            countchanged = true;
            Motorcycle_Controller.Instance.coineffectOn();
            collider.gameObject.transform.GetComponent<AudioSource>().enabled = true;
            collider.gameObject.transform.GetComponent<SpriteRenderer>().enabled = false;
        }
        //FirstCheckpoint
        if (collider.gameObject.tag == "chckpoint")
        {

            checkpoint1 = true;
            // Each checkpoint needs at least two children: the first is hidden and the second
            // shown to swap its look.
            collider.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            collider.gameObject.transform.GetChild(1).gameObject.SetActive(true);
            collider.gameObject.transform.GetComponent<AudioSource>().enabled = true;

        }
        //SecondCheckpoint
        if (collider.gameObject.tag == "checkpoint2")
        {
            checkpoint2 = true;
            collider.gameObject.transform.GetChild(0).gameObject.SetActive(false);
            collider.gameObject.transform.GetChild(1).gameObject.SetActive(true);
            collider.gameObject.transform.GetComponent<AudioSource>().enabled = true;

        }

	}
    IEnumerator finishcall()
    {
        yield return new WaitForSeconds(2.5f);
        MenuManager.Instance.Finished();
    }
 
}
