/*
 * Holds a booster's type and a link to the main character.
 */
using UnityEngine;

public class Booster : MonoBehaviour {

	public eBoosterType _type;

	private ChacracterController _scrMainCharacter;
}
