/*
 * Spawns obstacles from three pooled tiers as the run goes on. Init fills each tier's queue with
 * inactive copies of its prefabs. StartObstacles starts a self-repeating coroutine that waits 1 to
 * 3.2 seconds, picks a tier by the distance the scene reports and activates one pooled copy. It
 * then schedules itself again until StopObstacles stops all coroutines. Every frame, each tier
 * moves its active copies left and returns those past the end marker to its queue.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

public class ObstaclesContainer : MonoBehaviour {
	[SerializeField]
	private ObstacleController tier1;
	[SerializeField]
	private GameObject[] goTier1;
	[SerializeField]
	private ObstacleController tier2;
	[SerializeField]
	private GameObject[] goTier2;
	[SerializeField]
	private ObstacleController tier3;
	[SerializeField]
	private GameObject[] goTier3;

	[SerializeField]
	private SceneGame _sceneGame;
	[SerializeField]
	private ChacracterController _character;

	#region Cache

	public void Init()
	{
		int[] _iTier1Cache = new int[goTier1.Length];
		int[] _iTier2Cache = new int[goTier2.Length];
		int[] _iTier3Cache = new int[goTier3.Length];

		for (int i = 0; i < _iTier1Cache.Length; i++)
		{
			// The int overload of Random.Range excludes its upper bound, so every entry is 1,
			// which means one pooled copy per prefab.
			_iTier1Cache[i] = UnityEngine.Random.Range(1, 2);
		}
		for (int i = 0; i < _iTier2Cache.Length; i++)
		{
			_iTier2Cache[i] = UnityEngine.Random.Range(1, 2);
		}
		for (int i = 0; i < _iTier3Cache.Length; i++)
		{
			_iTier3Cache[i] = UnityEngine.Random.Range(1, 2);
		}
		tier1.InitController(_character);
		tier2.InitController(_character);
		tier3.InitController(_character);
		tier1.Init(_iTier1Cache, null, goTier1);
		tier2.Init(_iTier2Cache, null, goTier2);
		tier3.Init(_iTier3Cache, null, goTier3);

		// The container is moved to a fixed position after the pools are built.
		transform.position = new Vector3(0, -1.132174f,-6.542969f);
	}
    #endregion


	public void StartObstacles()
	{
		StartGenerate();
    }
	
    public void StopObstacles()
    {
		StopAllCoroutines();
    }

	private void StartGenerate()
	{
		StartCoroutine(GenerateObstacle());
	}
	IEnumerator GenerateObstacle()
	{
		yield return new WaitForSeconds(UnityEngine.Random.Range(1.0f, 3.2f));
		Generate();
	}
	void Generate()
	{
        // A tier counts as busy only with two or more active obstacles; while any tier is busy
        // nothing is shown and the next attempt is scheduled.
        if ( tier1.IsOnUse() ||  tier2.IsOnUse() || tier3.IsOnUse() )
        {
            StartGenerate();
            return;
        }
		// Below a distance of 70 only tier 1 spawns, taking whichever copy is at the head of its
		// queue.
		if (_sceneGame.GetDistance() < 70)
		{
			tier1.Show();
			StartGenerate();
			return;
		}
		if (_sceneGame.GetDistance() < 140)
		{
			// Range(0, 100) gives 0 to 99, so 0 to 30 is a 31 in 100 chance of a tier 1 obstacle
			// between 70 and 140.
			if (UnityEngine.Random.Range(0, 100) <= 30)
			{
				tier1.Show();
			}
			StartGenerate();
			return;
		}
       
		// From 140 on, 0 to 25 (26%) picks tier 1, 26 to 60 (35%) picks tier 2 and 61 to 99 (39%)
		// picks tier 3, each asking for the type of a random prefab of that tier.
		int _iProbability = UnityEngine.Random.Range(0, 100);
        if (_iProbability <= 25)
        {
            tier1.Show( goTier1[UnityEngine.Random.Range(0, goTier1.Length)].GetComponent<Obstacle>()._type );
        }
        else if (_iProbability <= 60)
        {
            tier2.Show( goTier2[UnityEngine.Random.Range(0, goTier2.Length)].GetComponent<Obstacle>()._type );
        }
        else
        {
            tier3.Show( goTier3[UnityEngine.Random.Range(0, goTier3.Length)].GetComponent<Obstacle>()._type );
        }
		StartGenerate();
	}

	void Update()
	{
        tier1.Update();
        tier2.Update();
        tier3.Update();
	}
	[System.Serializable]
	public class ObstacleController
	{
        public GameObject Parent;
		public GameObject StartPos;
		public GameObject EndPos;
        public ObstacleType _lastActivated;
		public ChacracterController Controller;
		public float speed;

		[SerializeField]
		private Queue<ObstacleData> Cache = new Queue<ObstacleData>();
		private List<ObstacleData> InUse = new List<ObstacleData>();

		public void InitController(ChacracterController controller)
		{
			Controller = controller;
		}
		public void Init(int iCount, GameObject parent, GameObject obstacles)
		{
			for (int i = 0; i < iCount; i++)
			{
				ObstacleData temp = new ObstacleData();
				temp.GameObject = GameObject.Instantiate(obstacles) as GameObject;
				temp.GameObject.transform.parent = Parent.transform;
				temp.GameObject.transform.position = obstacles.transform.position;
						Vector3 _vPos = temp.GameObject.transform.position;
				temp.bOut = true;
				temp.fspeed = speed;
				//Set the initial positions
				temp.TransformStart = StartPos.transform  ;
				// TransformStart is the StartPos Transform itself, not a copy, so this moves
				// StartPos to the new copy's y, and every entry shares that same Transform.
				temp.TransformStart.position = new Vector3(StartPos.transform.position.x, _vPos.y, StartPos.transform.position.z);
				//end position to change the state of the obstacles
				temp.TransformEnd= EndPos.transform;
                // Prefabs without an Obstacle component are pooled as _eBoxBrown.
                if (obstacles.GetComponent<Obstacle>() == null)
                {
                    temp.type = ObstacleType._eBoxBrown;
                    Cache.Enqueue(temp);
                   
                    temp.GameObject.SetActive(false);

                    continue;
                }
				temp.type = obstacles.GetComponent<Obstacle>()._type;
				Cache.Enqueue(temp);

				temp.GameObject.SetActive(false);
			}
		}
		
		public void Init(int iCount, GameObject parent, GameObject[] obstacles)
		{
			for(int i = 0;i<obstacles.Length;i++)
			{
				int j = 0;
				while(j<iCount)
				{
					Init(1, parent, obstacles[i]);
					j++;
				}

			}
		}

		/// <summary>
		/// iCount[i] copies are made of obstacles[i], so iCount needs at least as many entries as
		/// obstacles.
		/// </summary>
		public void Init(int[] iCount, GameObject parent, GameObject[] obstacles)
		{
			for(int i = 0;i<obstacles.Length;i++)
			{
				Init(iCount[i], parent, obstacles[i]);
			}
		}

        public bool IsOnUse()
        {
            return InUse.Count > 1;
        }

		public void Update()
		{
			// Walks backwards so that RemoveAt cannot shift an unvisited entry into the current
			// index; a copy flagged out is deactivated and queued again instead of moved.
			for (int i = InUse.Count - 1; i >= 0; i--)
			{
				ObstacleData temp = InUse[i];

				if (temp.IsOut())
				{
					Cache.Enqueue(InUse[i]);
					InUse.RemoveAt(i);
					temp.GameObject.SetActive(false);
					continue;
				}
				temp.Update();
			}

		}

		public void Show()
		{
			if(Cache.Count==0)
			{
				return;
			}
			ObstacleData temp = Cache.Dequeue();
            
            
			temp.fspeed = speed;
			// Only x is moved to the start marker; y and z stay as they are.
			temp.GameObject.transform.position = 
				new Vector3
				(
					temp.TransformStart.transform.position.x
					,temp.GameObject.transform.position.y
					,temp.GameObject.transform.position.z > 0 ? temp.GameObject.transform.position.z : temp.GameObject.transform.position.z
				 );
			temp.bOut = false;
			InUse.Add(temp);
			temp.GameObject.SetActive(true);
		}
        public ObstacleType  Show(ObstacleType type)
		{
            if (Cache.Count == 0)
            {
                // An empty pool returns _error1 and no matching idle copy returns _error2;
                // Generate ignores the returned value.
                return  ObstacleType._error1;
            }
            ObstacleData temp = null;
            Queue<ObstacleData> aux = new Queue<ObstacleData>();
            // Dequeues until it finds an idle copy of the wanted type, and the copies passed over
            // are appended after the rest. For example, with queue A B C and B wanted, the queue
            // ends as C A.
            while (Cache.Count > 0)
            {
                temp = Cache.Dequeue();
                if (type == temp.type && temp.IsOut())
                {
                    break;
                }
                aux.Enqueue(temp);
                temp = null;
                
            }
            while (aux.Count > 0)
            {
                Cache.Enqueue(aux.Dequeue());
            }
            if (temp == null)
            {
                return  ObstacleType._error2;
            }
           
				temp.fspeed = speed;
				temp.GameObject.transform.position = 
					new Vector3
					(
						temp.TransformStart.transform.position.x
						,temp.GameObject.transform.position.y
						,temp.GameObject.transform.position.z > 0 ? temp.GameObject.transform.position.z : temp.GameObject.transform.position.z
					 );
					  
				temp.bOut = false;
                _lastActivated = temp.type;
				InUse.Add(temp);
				temp.GameObject.SetActive(true);
                return temp.type;
            
		}
	}

	public class ObstacleData
	{
        public GameObject GameObject;
		public Transform TransformStart;
		public Transform TransformEnd;
		public float fspeed;
		public bool bOut;
        public ObstacleType type;

		~ObstacleData()
		{
			GameObject = null;
			TransformStart = null;
			TransformEnd = null;
			fspeed = 0;
			bOut = false;
            type = ObstacleType._eNone;
		}
		public void Update()
		{
			if(TransformEnd.position.x > GameObject.transform.position.x )
			{
				 bOut = true;
				return;
			}
			GameObject.transform.position = new Vector3(GameObject.transform.position.x -fspeed, GameObject.transform.position.y, GameObject.transform.position.z);
 			
		}

		public bool IsOut()
		{
			return bOut;
		}
	}

}
