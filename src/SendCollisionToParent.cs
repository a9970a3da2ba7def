/*
 * Reports a wheel's contact to the motorcycle singleton. Collision enter sets frontGround or
 * rearGround according to isFront, and exit clears it. Any single exit clears the flag even if
 * other contacts remain, and the controller's FixedUpdate reads these flags.
 */
using UnityEngine;

public class SendCollisionToParent : MonoBehaviour {

    public bool isFront;

    void OnCollisionEnter(Collision collision)
    {
        if (Motorcycle_Controller.Instance != null)
        {
            if(isFront)
            {
                Motorcycle_Controller.Instance.frontGround = true;
            } else
            {
                Motorcycle_Controller.Instance.rearGround = true;
            }
           
        }
    }

    void OnCollisionExit(Collision collision)
    {
        if (Motorcycle_Controller.Instance != null)
        {
            if (isFront)
            {
                Motorcycle_Controller.Instance.frontGround = false;
            }
            else
            {
                Motorcycle_Controller.Instance.rearGround = false;
            }
        }
    }
}
