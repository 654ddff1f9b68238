/*
 * Declares the animation names and the inspector-editable collision rule data: an action, a
 * trigger and groups of variable/value conditions. It also defines a component that reacts when
 * the character touches or leaves its 2D collider.
 */
using UnityEngine;

public enum eAnimationName
{
    Jump,
    Jetpack,
    Slide,
    idle,
    run,
    jump,
    jetpack,
    podlezenie,
    potknutie,
    odpadaja,
    buchnutie
}

[System.Serializable]
public class CollisionEnter
{
    [SerializeField]
    public Action Action;
	[SerializeField]
    public Trigger Trigger;
    [SerializeField]
    public Conditions[] Conditions;
}

[System.Serializable]
public class CollisionExit
{
    public Action Action;
    public Trigger Trigger;
    public Conditions[] Conditions;
}

[System.Serializable]
public class CollisionStay
{
    [SerializeField]
    public Action Action;
    [SerializeField]
    public Trigger Trigger;
    [SerializeField]
    public Conditions[] Conditions;
}

public class CollidersController : MonoBehaviour
{
    [SerializeField]
    public CollisionEnter collisionEnter;
    [SerializeField]
    private CollisionStay collisionStay;
    [SerializeField]
    private CollisionExit collisionExit;
    [SerializeField]
    private ChacracterController character;
    public eAnimationName action;

    private void OnCollisionEnter2D(Collision2D coll)
    {
        // The character is recognised by GameObject name, so any object with the same name also
        // counts.
        if (coll.collider.gameObject.name.Equals(character.gameObject.name))
        {
            Enable();
        }
    }

    private void OnCollisionExit2D(Collision2D coll)
    {
        // Leaving is matched by the same name test as entering.
        if (coll.collider.gameObject.name.Equals(character.gameObject.name))
        {
            Disable();
        }
    }

    private void Enable()
    {
    }

    private void Disable()
    {
    }

    private void Action()
    {
    }
}

/// <summary>
/// All four typed fields are stored together, whatever Variable the value is paired with in
/// CondtionData.
/// </summary>
[System.Serializable]
public class Value
{
    public MyBool Boolean;
    public int Integer;
    public string String;
    public float Float;
}

[System.Serializable]
public class CondtionData
{
    public Variable Variable;
    public Value Value;
}

[System.Serializable]
public class Conditions
{
    public CondtionData[] Condition;
}
