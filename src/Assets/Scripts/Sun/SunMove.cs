/*
 * Moves the object along a spherical arc from the sunrise marker toward the sunset marker over
 * journeyTime seconds, measured from Start.
 */
using UnityEngine;

public class SunMove : MonoBehaviour {
  public Transform v3SunrisePos;
  public Transform v3SunsetPos;
  private float startTime;

  public float journeyTime = 1000000f;
  public float fCenter = 0.05f;
  // Use this for initialization
  void Start () {
    startTime = Time.time;
  }
  
  // Update is called once per frame
  void Update()
  {
    // The arc's center is the markers' sum scaled by fCenter, lowered by one unit. With markers at
    // (-10,0,0) and (10,0,0), the center is (0,-1,0).
    Vector3 center = (v3SunrisePos.position + v3SunsetPos.position) * fCenter;
    center -= new Vector3(0, 1, 0);
    Vector3 riseRelCenter = v3SunrisePos.position - center;
    Vector3 setRelCenter = v3SunsetPos.position - center;
    float fracComplete = (Time.time - startTime) / journeyTime;
    transform.position = Vector3.Slerp(riseRelCenter, setRelCenter, fracComplete);
    transform.position += center;
  }
}
