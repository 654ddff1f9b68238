/*
 * While the object named Character touches this collider, freezes the controller's Rigidbody2D on
 * the x axis as well as rotation; on exit only rotation stays frozen. The body changed is always
 * the controller's, not the colliding object's, and the match is by exact GameObject name.
 */
using UnityEngine;

public class TrainSwitcher : MonoBehaviour 
{
    public ChacracterController controller;

    void OnCollisionEnter2D(Collision2D coll)
    {
        Debug.Log("OnCollisionEnter2D: " + coll.collider.gameObject.name);
        if (coll.collider.gameObject.name.Equals("Character"))
        {
            Enable();
        }
    }

    void OnCollisionExit2D(Collision2D coll)
    {
        Debug.Log("OnCollisionEnter2D: " + coll.collider.gameObject.name);

        if (coll.collider.gameObject.name.Equals("Character"))
        {
            Disable();
        }
    }

    private void Disable()
    {
        Rigidbody2D rigidBody = controller.GetComponent<Rigidbody2D>();
        rigidBody.constraints = RigidbodyConstraints2D.FreezeRotation;
        Debug.Log("Vypinam");
    }

    private void Enable()
    {
        Rigidbody2D rigidBody = controller.GetComponent<Rigidbody2D>();
        rigidBody.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
        Debug.Log("Zapinam");
    }
}
