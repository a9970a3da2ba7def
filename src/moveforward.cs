/*
 * Moves its object forward every frame while enabled; BodyTrigger enables it when the bike
 * reaches a "car" and disables it at a "finishcar".
 */
using UnityEngine;

public class moveforward : MonoBehaviour
{
    public float speed = 10f;

    void Update()
    {
        transform.Translate(0, 0, speed * Time.deltaTime);
    }
}
