/*
 * Classifies a collision with the current obstacle. processCollision sorts the obstacle's type
 * into booster pickups, which call GetBooster, and solid obstacles such as pillars, boxes,
 * cylinders, panels, pipes and train cars, which call Crash with the hit side. ReturnDirection
 * works that side out by casting a 3D ray and matching the surface normal against the struck
 * object's axes. The obstacle and character are supplied from outside through SetObstacle and
 * SetCharacter.
 */
using UnityEngine;

public class CollisionDetection : MonoBehaviour {

	ChacracterController _scrMainCharacter;

	Obstacle _scrObstacle;
    public ChacracterController _tmpChar;
    public CollisionDetection()
    {

    }

	/// <summary>
	/// Replaces the obstacle that the next processCollision call examines; with null, that call
	/// does nothing.
	/// </summary>
	public void SetObstacle(Obstacle _obstacle )
    {

        _scrObstacle=_obstacle;
    }
     public  void SetCharacter(ChacracterController _scrCharacter)
    {
        _scrMainCharacter=_scrCharacter;
    }



	/// <summary>
	/// Tests the types in a fixed order and acts on the first match. A type not listed here, or a
	/// null obstacle, produces no call.
	/// </summary>
	void processCollision(HitDirection _hDirection){
		if (_scrObstacle != null) {
			// Each of the seven booster types, matched from here on, leads to the same GetBooster
			// call.
			if (_scrObstacle._type == ObstacleType._eBoosterCharacter) {
				GetBooster ();
			} else if (_scrObstacle._type == ObstacleType._eBoosterCoin) {
				GetBooster ();
			} else if (_scrObstacle._type == ObstacleType._eBoosterDouble) {
				GetBooster ();
			} else if (_scrObstacle._type == ObstacleType._eBoosterJetpack) {
				GetBooster ();
			} else if (_scrObstacle._type == ObstacleType._eBoosterRandom) {
				GetBooster ();
			} else if (_scrObstacle._type == ObstacleType._eBooster_Magnet) {
				GetBooster ();
			} else if (_scrObstacle._type == ObstacleType._eBooster_Randooom) {
				GetBooster ();
			}
			//Tabales Ostacles
			else if (_scrObstacle._type == ObstacleType._eObstaclePillarJump) {
				// From this branch on, every matched type is an obstacle and passes the hit side
				// to Crash unchanged.
				Crash (_hDirection);

			} else if (_scrObstacle._type == ObstacleType._eObstaclePillarSlide) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eObstaclePillarUni) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eObstacleRandom) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eObstacle_Jump) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eObstacle_Slide) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eObstacle_Universal) {
				Crash (_hDirection);
			}	
			//Train Obstacle
			else if (_scrObstacle._type == ObstacleType._eBoxBrown) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eBoxRed) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eBoxYellow) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eCylinderGrey) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eCylinderYellow) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eCylinderHangGrey) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eCylinderHangYellow) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eCylinderHangYellow) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._ePanelGrey) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._ePanelYellow) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._ePipesHangGrey) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._ePipesHangYellow) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eTrainClima) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eTrainSwiches) {
				Crash (_hDirection);
			} 
			//Empty
			else if (_scrObstacle._type == ObstacleType._eTrain_Empty_End) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eTrain_Empty_Middle) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eTrain_Empty_Start) {
				Crash (_hDirection);
			}
			// Pipe 
			else if (_scrObstacle._type == ObstacleType._eTrain_Pipe_R_End) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eTrain_Pipe_R_Middle) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eTrain_Pipe_R_Start) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eTrain_Pipe_R_End) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eTrain_Pipe_R_Middle) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eTrain_Pipe_R_Start) {
				Crash (_hDirection);
			} 
			// Train Red 
			else if (_scrObstacle._type == ObstacleType._eTrain_Red_End) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eTrain_Red_Engine) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eTrain_Red_Middle) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eTrain_Red_Start) {
				Crash (_hDirection);
			}//Train Yellow
			else if (_scrObstacle._type == ObstacleType._eTrain_Yellow_End) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eTrain_Yellow_Engine) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eTrain_Yellow_Middle) {
				Crash (_hDirection);
			} else if (_scrObstacle._type == ObstacleType._eTrain_Yellow_Start) {
				Crash (_hDirection);
			}
		}
	}

	/// <summary>
	/// Casts a ray from ObjectHit's position toward _Object and compares the normal of whatever it
	/// strikes with that object's six local axis directions. The result stays None when nothing is
	/// hit or the face is not aligned with an axis, for example a surface tilted 45 degrees.
	/// Unity's Vector3 equality tolerates tiny differences, so a normal that is off only by
	/// rounding still matches.
	/// </summary>
	HitDirection ReturnDirection(GameObject _Object, GameObject ObjectHit )
    {
		HitDirection _hDirection = HitDirection.None ;
		RaycastHit hit;

		// Normalised so the ray carries only a direction; the cast has no length limit.
		var direction = (_Object.transform.position - ObjectHit.transform.position).normalized;
		Ray ray = new Ray(ObjectHit.transform.position, direction);
		if (Physics.Raycast(ray,out hit))
        {
			if (hit.collider != null)
            {
				var normal = hit.normal;

				// Up gives Top, down gives Bottom, forward and back give Forward and Back, and
				// right and left give Right and Left. The six axes of one transform are distinct,
				// so at most one test matches.
				if (normal == hit.transform.up) {
					 _hDirection = HitDirection.Top ;
				}
				if (normal == -hit.transform.up) {
					_hDirection = HitDirection.Bottom ;
				}
				if (normal == hit.transform.forward) {
					_hDirection = HitDirection.Forward ;
				}
				if (normal == -hit.transform.forward) {
					_hDirection = HitDirection.Back ;
				}
				if (normal == hit.transform.right) {
					_hDirection = HitDirection.Right ;
				}
				if (normal == -hit.transform.right ) {
					_hDirection = HitDirection.Left ;

				}

			}
		}

		// Logs the chosen side on every call, None included.
		Debug.Log (string.Empty + _hDirection);

		return _hDirection;

	}

	public void Crash(HitDirection _hDirection){
	}


	public void GetBooster(){
	}

}
