/*
 * Scrolls the main texture of this object's material horizontally each frame while movement is
 * enabled; StartMove and Stop flip that flag, and Start caches the material and offset vector
 * first.
 */
using UnityEngine;

public class TrainMove : MonoBehaviour {

    public bool _bEnableMove    = false;
    public float _fSpeed        = 0;

    private float _fOffsetX     = 0;
    private float _fOffsetY     = 0;
    private Vector2 _v2TrainOffset;
    private Material _matTrain;

    void Start() {
        _matTrain = GetComponent<MeshRenderer>().material;
        _v2TrainOffset = new Vector2(_fOffsetX, _fOffsetY);
    }

    void Update() {
        if (_bEnableMove) {
            moveTrain();
        }
    }

    void moveTrain() {
        _matTrain.SetTextureOffset("_MainTex", incOffsetX());
    }

    Vector2 incOffsetX() {
        // Speed is added once per frame, unscaled by frame time.
        _fOffsetX += (_fSpeed);
        if (_fOffsetX >= 1.0f) {
            // Drops the whole part to keep the offset below 1, e.g. 1.3 becomes 0.3.
            _fOffsetX -= (int)_fOffsetX;
        }
        _v2TrainOffset.x = _fOffsetX;
        return _v2TrainOffset;
    }

    public void StartMove() {
        _bEnableMove = true;
    }

    public void Stop() {
        _bEnableMove = false;
    }
}
