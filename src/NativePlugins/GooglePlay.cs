using UnityEngine;

/// <summary>
/// Attaching this component does nothing; both Unity callbacks are empty.
/// </summary>
public class GooglePlay : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
