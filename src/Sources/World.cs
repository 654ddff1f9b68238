/*
 * Keeps three obstacle pools by difficulty and returns a random Obstacle chosen by the distance
 * reported by the game's scene. Init must supply the game before getObstacleByDistance is called.
 */
using UnityEngine;
using System.Collections;
using System;


public class World : MonoBehaviour {

    public const int _iTier1 = 30;
    public const int _iTier2 = 60;
    public const int _iTier3 = 100;
    public const int _iTier4 = 200;

    private GameObject[] _goObstaclesSimple;
    private GameObject[] _goObstaclesMiddle;
    private GameObject[] _goObstaclesHard;
    private ArrayList _alObstaclesSimple = new ArrayList();
    private ArrayList _alObstaclesMiddle = new ArrayList();
    private ArrayList _alObstaclesHard = new ArrayList();
    
    private Game _scrGame;

    public void Init(Game _game) {
        _scrGame = _game;
    }

    private void Update() {
    }

    /// <summary>
    /// Replaces the pool for the given difficulty with the Obstacle components of the objects
    /// passed in, clearing the previous list first. Objects lacking the component add null entries,
    /// and any other difficulty value changes nothing.
    /// </summary>
    public void SetObstacles(ObstacleDiff _eDiff, GameObject[] _Obstacles) {
        if (_eDiff == ObstacleDiff._eEasy) {
            _goObstaclesSimple = _Obstacles;
            _alObstaclesSimple.Clear();

            for (int i = 0; i < _goObstaclesSimple.Length; i++) {
                _alObstaclesSimple.Add(_goObstaclesSimple[i].GetComponent<Obstacle>());
            }
        } else if (_eDiff == ObstacleDiff._eMedium) {
            _goObstaclesMiddle = _Obstacles;
            _alObstaclesMiddle.Clear();

            for (int i = 0; i < _goObstaclesMiddle.Length; i++) {
                _alObstaclesMiddle.Add(_goObstaclesMiddle[i].GetComponent<Obstacle>());
            }
        } else if (_eDiff == ObstacleDiff._eHard) {
            _goObstaclesHard = _Obstacles;
            _alObstaclesHard.Clear();

            for (int i = 0; i < _goObstaclesHard.Length; i++) {
                _alObstaclesHard.Add(_goObstaclesHard[i].GetComponent<Obstacle>());
            }
        }
    }

    /// <summary>
    /// Below 30 the easy pool is used, below 60 the medium pool, and below 100 the hard pool. From
    /// 100 up to 200 a roll of 0-99 picks easy on 0-19, medium on 20-49 and hard otherwise. At 200
    /// and beyond only the hard pool is used. A chosen empty pool gives index 0 and throws.
    /// </summary>
    public Obstacle getObstacleByDistance() {
        if (_scrGame._scrSceneGame.GetDistance() < _iTier1) {
            return _alObstaclesSimple[UnityEngine.Random.Range(0, _alObstaclesSimple.Count)] as Obstacle;
        } else if (_scrGame._scrSceneGame.GetDistance() < _iTier2) {
            return _alObstaclesMiddle[UnityEngine.Random.Range(0, _alObstaclesMiddle.Count)] as Obstacle;
        } else if (_scrGame._scrSceneGame.GetDistance() < _iTier3) {
            return _alObstaclesHard[UnityEngine.Random.Range(0, _alObstaclesHard.Count)] as Obstacle;
        } else if (_scrGame._scrSceneGame.GetDistance() < _iTier4) {
            int _iProbability = UnityEngine.Random.Range(0, _iTier3);

            if (_iProbability < 20) {
                return _alObstaclesSimple[UnityEngine.Random.Range(0, _alObstaclesSimple.Count)] as Obstacle;
            } else if (_iProbability < 50) {
                return _alObstaclesMiddle[UnityEngine.Random.Range(0, _alObstaclesMiddle.Count)] as Obstacle;
            } else {
                return _alObstaclesHard[UnityEngine.Random.Range(0, _alObstaclesHard.Count)] as Obstacle;
            }
        }
        return _alObstaclesHard[UnityEngine.Random.Range(0, _alObstaclesHard.Count)] as Obstacle;
    }

}
