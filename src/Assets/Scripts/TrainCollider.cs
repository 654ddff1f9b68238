using UnityEngine;

/// <summary>
/// While the object named "Character" touches this collider, its x position is frozen; the match is
/// by exact name.
/// </summary>
public class TrainCollider : MonoBehaviour {

    private Rigidbody2D rigidBody;
    private Transform charTransform;
    private bool freezeX;

    void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.collider.gameObject.name.Equals("Character"))
        {
            if(rigidBody == null)
            {
                // it can be null if Train Collider does not exists in Character
                SetRigidBody(coll.collider.gameObject);
            }
            rigidBody.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
            freezeX = true;
        }
    }

    void OnCollisionStay2D(Collision2D coll)
    {
        if (coll.collider.gameObject.name.Equals("Character"))
        {
            if (rigidBody == null)
            {
                // it can be null if Train Collider does not exists in Character
                SetRigidBody(coll.collider.gameObject);
            }

            // Reapplied on every contact frame, so changes other code makes to constraints during
            // contact are overridden.
            rigidBody.constraints = RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezeRotation;
        }
    }

    void OnCollisionExit2D(Collision2D coll)
    {
        if (coll.collider.gameObject.name.Equals("Character"))
        {
            if (rigidBody == null)
            {
                // it can be null if Train Collider does not exists in Character
                SetRigidBody(coll.collider.gameObject);
            }

            // Assigning only FreezeRotation clears every other constraint flag as well.
            rigidBody.constraints = RigidbodyConstraints2D.FreezeRotation;
        }
            
    }

    /// <summary>
    /// The first character body seen is cached and reused for all later contacts.
    /// </summary>
    void SetRigidBody(GameObject character)
    {
        if (rigidBody == null)
            rigidBody = character.GetComponent<Rigidbody2D>();

        if (charTransform == null)
            charTransform = character.transform;
    }

	void Update () {
	    
	}
}
