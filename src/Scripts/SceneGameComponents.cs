/*
 * Serializable holder for the game scene's Inspector references: score and distance text, tables,
 * button groups, home, jump, slide and fly buttons, two coin animations, and the decor, booster,
 * obstacle, sequence, achievement, message and fly controllers. It only stores these references
 * and has no behaviour of its own.
 */
using UnityEngine;

[System.Serializable]
public class SceneGameComponents {   
    
	        [Header("Scene Fonts")]
            public GameObject _goFntEarnedCoins;
	        public GameObject _goFntTraveledDistance;
      
            public GameObject _goUnvTables;

	        //Scene Buttons      
	        public GameObject	_goUnvButtons; 
            public GameObject	_goUnvBooster;
	        public GameObject	_goBtnHome;

	        public GameObject	_goBtnJump;
	        public GameObject	_goBtnSlide;
	        public GameObject	_goBtnFly;

            public Animation _animCoins;
            public Animation _getCoin;

            public GameObject _goLocalDecor;
            public Decors _scrSceneDecors;
            public BoostretsViewController _scrBoosters;
            public ObstaclesContainer _scrObstacles;
            public SequenceContainer _scrSequenceContainer;
            public FlySequenceContainer _scrFlySequenceContainer;
            public AchievementGamecotroller _scrAchievementController;
            public MessageController _scrMessageController;
            public Fly _scrFly;
            
}
