/*
 * Holds tunnel sprites, start and end position objects and a speed, and keeps a movement flag that
 * StartMove sets and StopMove clears.
 */
using UnityEngine;

[System.Serializable]
public class TunelComponent {
    public tk2dSprite[] _sprBg;
    public tk2dSprite[] _sprFg;

    public GameObject _goStartPos;
    public GameObject _goEndPos;
}

public class Tunel : MonoBehaviour
{
  [SerializeField] private TunelComponent _components;
  [SerializeField] private float fSpeed;
    private bool _bEnable;
    // Use this for initialization
    void Start () {
    
  }

    public void StartMove()
    {
        _bEnable = true;
    }

    public void StopMove()
    {
        _bEnable = false;
    }
	
	// Update is called once per frame
	void Update () {

    }
}
