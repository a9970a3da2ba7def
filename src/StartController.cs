using UnityEngine;

public class StartController : MonoBehaviour {


    void OnDrawGizmos()
    {
        Gizmos.color = Color.red;
    Gizmos.DrawLine(transform.position, transform.position + new Vector3(200, 0, 0));
    }
}
