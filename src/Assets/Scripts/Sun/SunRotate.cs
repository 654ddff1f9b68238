using UnityEngine;

public class SunRotate : MonoBehaviour {

  public bool bLeft;
  public float fSpeed;

  // Update is called once per frame
  void Update () {
    // The angle changes by fSpeed degrees every frame, so spin rate follows frame rate.
    transform.eulerAngles += new Vector3(0, 0, bLeft ? fSpeed: -fSpeed);
  }
}
