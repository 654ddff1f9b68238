/*
 * Marks a game object as an obstacle. The obstacle pool reads its _type to sort prefabs, and Init
 * caches the tk2d sprite from the assigned sprite object. Activate and Deactivate flip an active
 * flag only when it changes, and collisions are only logged.
 */
using UnityEngine;
using childGameComponents;

[System.Serializable]
public class ObstacleComponents
{
	public GameObject _goSprite;
}

public class Obstacle : MonoBehaviour 
{
	public ObstacleComponents _components;
	public CollisionDetection _collisionDetection;
    public eAnimationName _eDetectCollision;
	private bool _bBoxCollider;
	private bool _bIsActive;
	private tk2dSprite _tk2dSprite;
	public ObstacleType _type;
    public ChacracterController _scrMainCharacter;
    public CollisionDetection _srcCollisionDetection;
	public void Init( ChacracterController _MainCharacter)
	{
		initComponents();
	}
	
	void initComponents()
	{
		_tk2dSprite = _components._goSprite.GetComponent<tk2dSprite>();
	}

	// Update is called once per frame
	void Update () 
	{
		return;

	}

	public void Activate()
	{
		if (_bIsActive)
		{
			return;
		}
		_bIsActive = true;
	}

	public void Deactivate()
	{
		if (!_bIsActive)
		{
			return;
		}
		_bIsActive = false;
	}

	void OnCollisionEnter( Collision collision )
	{		
		Debug.Log("On Collision Enter : " + collision.gameObject.name);
	}
}
