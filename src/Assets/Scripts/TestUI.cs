using UnityEngine;

/// <summary>
/// Every method here has an empty body, so calling any of them has no effect.
/// </summary>
public class TestUI : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void SetTestProperty () {
        
    }

    public void StartTest () {
        
    } 

    public void StopTest() {
        
    }

    public void GetTestReport() {
        
    }
}
