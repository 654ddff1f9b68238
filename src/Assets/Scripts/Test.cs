/*
 * Logs the name of anything that collides with or enters a trigger on this object.
 */
using UnityEngine;

public class Test : MonoBehaviour {

    void OnCollisionEnter(Collision collision)
    {
        Debug.Log("On Collision Enter : " + collision.gameObject.name);
    }

    void OnTriggerEnter(Collider other)
    {
        Debug.Log("On Collision Enter : " + other.gameObject.name);
    }
}
