/*
 * Spawns and scrolls pooled level sequences. At startup one inactive instance is made per tier
 * prefab. A coroutine chain then repeatedly picks a name by distance-weighted chance, takes a free
 * instance of that name from the pool and starts it at the start marker. Each frame the live
 * instances move left, go back to the pool once past the end marker, and the newest one signals
 * when the next sequence may follow. A static pause flag freezes both scrolling and generation for
 * every container at once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class SequenceContainer : MonoBehaviour {

    /// <summary>
    /// One pooled instance of a sequence prefab, matched to requests by the prefab's name. It moves
    /// 0.1 units left per unpaused Update call, so its speed depends on frame rate.
    /// </summary>
    public class SequenceData {
        public const float fspeed = 0.1f;
        public GameObject GameObject;
        public Transform TransformStart;
        public Transform TransformEnd;
        public Transform TransformLocalEnd;
        public bool bOut;
        public bool bNextSequence;
        public string Name;
        private bool LocalChecker;

        public int counter;
        public float Xpos;

        public SequenceData()
        {

        }

        ~SequenceData()
        {
        
        }
        public void Update()
        {
            if(_bPause)
                return;

            // Xpos plus the object's x tracks the sequence's far end. Once that falls left of the
            // shared end marker, the instance is out and its flags are cleared so it can be
            // reused.
            if (TransformEnd.position.x > Xpos + GameObject.transform.position.x)
            {
                bOut = true;
                bNextSequence = false;
                LocalChecker = false;
                return;
            }

            // When that far end reaches x 4.5 or less, the next-sequence flag is raised once per
            // pass, and LocalChecker latches until reset. Example: Xpos 20 and object x -15.6 give
            // 4.4, which raises the flag.
            if (Xpos + GameObject.transform.position.x <= 4.5f)
            {
                if (!LocalChecker)
                {
                    LocalChecker = true;
                    bNextSequence = true;
                }
            }

            counter++;

            GameObject.transform.position = new Vector3(GameObject.transform.position.x - fspeed, GameObject.transform.position.y, GameObject.transform.position.z);
        }


        public bool IsOut()
        {
            return bOut;
        }

        /// <summary>
        /// Consumes the flag: it returns true once after the flag is raised, then false until it is
        /// raised again.
        /// </summary>
        public bool IsEnableNext()
        {
            if (bNextSequence)
            {
                bNextSequence = false;
                return true;
            }
            return bNextSequence;
        }

        public bool GetChecker()
        {
            return LocalChecker;
        }

        public void ResetChecker()
        {
            LocalChecker = false;
        }

    }

    /// <summary>
    /// Owns the pool. Cache holds free instances, InUse the live ones, tmpData the non-matching
    /// instances set aside during a search, and DefaultCache every instance created, which is used
    /// to rebuild the pool on reset.
    /// </summary>
    [System.Serializable]
    public class SequenceController {

        private SceneGame _sceneGame;
        private ChacracterController Controller;

        [Header("Game Objects")]
        [SerializeField]
        private GameObject Parent;
        [SerializeField]
        public GameObject StartPos;
        [SerializeField]
        public GameObject EndPos;
        [SerializeField]
        private int Distance;

        [Header("Settings")]
        [SerializeField]
        private int Tier1;

        [SerializeField]
        private int Tier2;

        [SerializeField]
        private int Tier3;

        [SerializeField]
        private float fSpeed;

        private int RangeTier1;
        private int RangeTier2;
        private int RangeTier3;

        [SerializeField]
        private string[] NamesTier1;
        [SerializeField]
        private string[] NamesTier2;
        [SerializeField]
        private string[] NamesTier3;

        [SerializeField]
        private Queue<SequenceData> Cache = new Queue<SequenceData>();

        private Queue<SequenceData> DefaultCache = new Queue<SequenceData>();

        [SerializeField]
        private List<SequenceData> InUse = new List<SequenceData>();

        private Queue<SequenceData> tmpData = new Queue<SequenceData>();

        public bool showInProgress;

        public bool enableNext;

        public SequenceController()
        {

        }
        /// <summary>
        /// Creates one inactive pooled instance per call, placed where the prefab sits and marked
        /// out so Show can take it. Every instance shares the StartPos transform, and each call
        /// moves StartPos to that prefab's height.
        /// </summary>
        public void Init(GameObject sequence, SceneGame game, ChacracterController _character)
        {
            _sceneGame = game;
            Controller = _character;

            SequenceData data = new SequenceData();
            data.GameObject = GameObject.Instantiate(sequence) as GameObject;
            data.Name = sequence.name;
            data.GameObject.transform.parent = Parent.transform;
            data.GameObject.transform.position = sequence.transform.position;
            data.bOut = true;
            data.TransformStart = StartPos.transform;
		  Vector3 tmp2 = data.GameObject.transform.position;
		  data.TransformStart.position = new Vector3(StartPos.transform.position.x, tmp2.y, StartPos.transform.position.z);

            data.TransformEnd = EndPos.transform;
            data.TransformLocalEnd = data.GameObject.GetComponent<Sequence>().GetSettings().PosEnd;
		  data.Xpos = data.GameObject.GetComponent<Sequence>().GetSettings().PosEnd.position.x;

            data.GameObject.GetComponent<Sequence>().Init(_sceneGame, Controller);
		  data.GameObject.GetComponent<Sequence>().ShowCoins();
            Cache.Enqueue(data);
            DefaultCache.Enqueue(data);
            data.GameObject.SetActive(false);

        }

        public void InitSettings(ChacracterController controller, int tier1Range, int tier2Range, int tier3Range, string[] sNameTier1, string[] sNameTier2, string[] sNameTier3)
        {
            Controller = controller;
            RangeTier1 = tier1Range;
            RangeTier2 = tier2Range;
            RangeTier3 = tier3Range;

            NamesTier1 = sNameTier1;
            NamesTier2 = sNameTier2;
            NamesTier3 = sNameTier3;
        }

        /// <summary>
        /// Searches the free pool for the chosen name. Non-matching instances are set aside and
        /// requeued at the tail by ChangeSource, so the pool order rotates. A matching instance
        /// still on screen makes the call return true without spawning anything, and an empty pool
        /// returns false.
        /// </summary>
        public bool Show()
        {
            showInProgress = true;
            if (Cache.Count == 0)
            {
                ChangeSource();
                return false;
            }
            enableNext = false;


            
            string name = GetRandomName();
            SequenceData temp = null;
            bool bIsUsed = true;
            while (Cache.Count > 0 && bIsUsed)
            {
                temp = Cache.Dequeue();

                if (name.Equals(temp.Name))
                {
                    if (temp.IsOut())
                    {
                        if (!InUse.Contains(temp))
                        {
                            InUse.Add(temp);
                            bIsUsed = false;
                            break;
                        } 
                        continue;
                    }
                    else
                    {
                        tmpData.Enqueue(temp);
                        ChangeSource();
                        // We had sequence, but using
                        return true;
                    }
			  }
                else
                {
                    tmpData.Enqueue(temp);
                }
                
            }
            // If the search ended without a match, temp is the last instance examined, and that
            // instance is the one spawned below.
            ChangeSource();

            // Restarts the instance at the start marker's x, keeping its height and forcing z to
            // zero or below. Its end marker is reset to Xpos and its coins are shown again.
            temp.GameObject.transform.position = new Vector3(temp.TransformStart.position.x, temp.GameObject.transform.position.y, temp.GameObject.transform.position.z > 0 ? - temp.GameObject.transform.position.z : temp.GameObject.transform.position.z);
		  temp.bOut = false;

            temp.TransformLocalEnd.position = new Vector3(temp.Xpos, 0, 0);
            temp.GameObject.GetComponent<Sequence>().ShowCoins();
            temp.counter = 0;
            enableNext = false;
            if (bIsUsed)
            {
                if (!InUse.Contains(temp))
                {
                    InUse.Add(temp);
                    // Rebuilds the free queue without this instance, because it was requeued from
                    // tmpData above.
                    Cache = new Queue<SequenceData>(Cache.Where(d => d != temp));
                    temp.GameObject.SetActive(true);
                }
            }
            else
            {
                // The matched instance is already in InUse, so this activates every live instance
                // of that name that is still inactive.
                for (int i = 0; i < InUse.Count; i++ )
                {
                    if (name == InUse[i].Name)
                    {
                        if (!InUse[i].GameObject.activeSelf)
                        {
                            InUse[i].GameObject.SetActive(true);
                        }

                    }
                }
            }  

            showInProgress = false;
            return true;
        }

        /// <summary>
        /// Chooses a tier by the furthest distance reached. At Tier3 or beyond, rolls 0-49 pick
        /// tier 3, 50-79 tier 2 and 80-99 tier 1. At Tier2 or beyond, 0-64 pick tier 2 and the rest
        /// tier 1. Below that, only tier 1 is used. Integer Random.Range excludes its upper bound,
        /// so an empty names array gives index 0 and throws.
        /// </summary>
        public string GetRandomName()
        {
            string name = string.Empty;

            if (Distance >= Tier3)
            {
                int number = Random.Range(0, 100);

                if (number < 50)
                {
                    // third tier
                    name = NamesTier3[Random.Range(0, NamesTier3.Length)];
                }
                else if (number < 80)
                {
                    // second terir
                    name = NamesTier2[Random.Range(0, NamesTier2.Length)];
                }
                else
                {
                    name = NamesTier1[Random.Range(0, NamesTier1.Length)];
                }
            }
            else if (Distance >= Tier2)
            {
                int number = Random.Range(0, 100);
                if (number < 65) // second tier
                {
                    name = NamesTier2[Random.Range(0, NamesTier2.Length)];
                }
                else
                {
                    name = NamesTier1[Random.Range(0, NamesTier1.Length)];
                }
            }
            else
            {
                name = NamesTier1[Random.Range(0, NamesTier1.Length)];
            }

            return name;
        }

        public void Update() // update cez zoznam live sequencii
        {
            // Walks backwards so that RemoveAt does not shift entries still to be visited. Out
            // instances go back to the free pool, deactivated.
            for (int i = InUse.Count-1; i >= 0; i--)
            {
                SequenceData data = InUse[i];
                if(data.IsOut())
                {
                    Cache.Enqueue(InUse[i]);
                    InUse.RemoveAt(i);
                    data.GameObject.SetActive(false);
                    continue;
                }
                data.Update();
                // Only the last entry, the most recently added, can set enableNext. The && skips
                // IsEnableNext for the others, so their flags are not consumed. enableNext is
                // cleared only by Show.
                if (i == InUse.Count - 1 && data.IsEnableNext())
                {
                    enableNext = true;
                }
            }
        }

        /// <summary>
        /// Distance only grows here, and FreeSequences resets it to zero.
        /// </summary>
        public void SetDistance(int iValue)
        {
            if (iValue > Distance)
                Distance = iValue;
        }

        public bool IsOnUse()
        {
            return InUse.Count > 0;
        }

        public bool IsEnableNext()
        {
            return enableNext;
        }

        private void ChangeSource()
        {
            while (tmpData.Count > 0)
            {
                SequenceData data = tmpData.Dequeue();
                Cache.Enqueue(data);
            }
                 
        }

        /// <summary>
        /// Returns every instance ever created to the free pool: flags are cleared, each is moved
        /// back to the start x with non-positive z, deactivated and queued in creation order.
        /// DefaultCache is drained into a copy and refilled so it keeps every instance. Unlike
        /// FreeSequences, this keeps the distance reached.
        /// </summary>
        public void LocalFree()
        {
            InUse.Clear();
            Cache.Clear();
            tmpData.Clear();

            Queue<SequenceData> copy = new Queue<SequenceData>();
            SequenceData temp = null;
            while (DefaultCache.Count > 0)
            {
                temp = DefaultCache.Dequeue();
                temp.bOut = true;
                temp.bNextSequence = false;
                temp.ResetChecker();
                temp.GameObject.transform.position = new Vector3(temp.TransformStart.position.x, temp.GameObject.transform.position.y, temp.GameObject.transform.position.z > 0 ? - temp.GameObject.transform.position.z : temp.GameObject.transform.position.z);
                temp.GameObject.SetActive(false);
                copy.Enqueue(temp);
                Cache.Enqueue(temp);
            }

            // Return all sequences back to default queue
            while (copy.Count > 0)
                DefaultCache.Enqueue(copy.Dequeue());
        }

        public void FreeSequences()
        {
            InUse.Clear();
            Cache.Clear();
            tmpData.Clear();

            Queue<SequenceData> copy = new Queue<SequenceData>();
            SequenceData temp = null;
            while (DefaultCache.Count > 0)
            {
                temp = DefaultCache.Dequeue();
                temp.bOut = true;
                temp.bNextSequence = false;
                temp.ResetChecker();
                temp.GameObject.transform.position = new Vector3(temp.TransformStart.position.x, temp.GameObject.transform.position.y, temp.GameObject.transform.position.z > 0 ? -temp.GameObject.transform.position.z : temp.GameObject.transform.position.z);
                temp.GameObject.SetActive(false);
                copy.Enqueue(temp);
                Cache.Enqueue(temp);
            }

            // Return all sequences back to default queue
            while (copy.Count > 0)
                DefaultCache.Enqueue(copy.Dequeue());

            Distance = 0;
        }
    }
    [SerializeField]
    private SequenceController sequenceController;
    [SerializeField]
    private ChacracterController _character;
    [SerializeField]
    private SceneGame _sceneGame;
    [SerializeField]
    private GameObject[] goTier1;
    [SerializeField]
    private GameObject[] goTier2;
    [SerializeField]
    private GameObject[] goTier3;

    public bool Enable;

    public bool pause;

    public static bool _bPause;

    public bool disable;

    void Start()
    {
    }

    /// <summary>
    /// Collects the prefab names per tier, which are the names Show matches against because each
    /// pooled instance records its prefab's name. It then creates one pooled instance per prefab.
    /// </summary>
    public void Init()
    {
        string[] tier1 = new string[goTier1.Length];
        string[] tier2 = new string[goTier2.Length];
        string[] tier3 = new string[goTier3.Length];

        for (int i = 0; i < tier1.Length; i++)
            tier1[i] = goTier1[i].name;

        for (int i = 0; i < tier2.Length; i++)
            tier2[i] = goTier2[i].name;

        for (int i = 0; i < tier3.Length; i++)
            tier3[i] = goTier3[i].name;


        sequenceController.InitSettings(_character,goTier1.Length, goTier2.Length, goTier3.Length, tier1, tier2, tier3);
        for (int i = 0; i < tier1.Length; i++)
            sequenceController.Init(goTier1[i], _sceneGame, _character);

        for (int i = 0; i < tier2.Length; i++)
            sequenceController.Init(goTier2[i], _sceneGame, _character);

        for (int i = 0; i < tier3.Length; i++)
            sequenceController.Init(goTier3[i], _sceneGame, _character);

        transform.position = new Vector3(0f, -1.28f, -1.542969f);
    }

    /// <summary>
    /// Resets the pool and distance and lets Update scroll; generation starts only through
    /// StartSequences.
    /// </summary>
    public void StartThis()
    {
        sequenceController.FreeSequences();
        Enable = true;
    }

    public void SetPause(bool pVal)
    {
        _bPause = pVal;
    }

    public void StartSequences(bool IsUse = false, bool bNow = false)
    {
        StartCoroutine(GenerateSequence(IsUse,bNow));
    }

    public void StopSequences()
    {
        Enable = false;
        StopAllCoroutines();
    }

    public void StopThis()
    {
        sequenceController.FreeSequences();
    }

    /// <summary>
    /// Polls the static pause flag at each end of frame, then calls Generate at once when bNow is
    /// set and otherwise after a random 0.1 to 0.6 s delay. IsUse does not change the delay.
    /// </summary>
    IEnumerator GenerateSequence(bool IsUse, bool bNow = false)
    {
        while (_bPause)
        {
            yield return new WaitForEndOfFrame();
        }

        if (bNow)
        {
            Generate();
        }
        else if (!IsUse && !bNow)
        {
            yield return new WaitForSeconds(Random.Range(0.1f, 0.6f));
            Generate();

        }
        else
        {
            yield return new WaitForSeconds(Random.Range(0.1f, 0.6f));
            Generate();
        }
    }

    /// <summary>
    /// Every path schedules exactly one follow-up generation, so the chain runs until StopSequences
    /// stops all coroutines. While paused, or while a sequence is live and has not yet signalled
    /// for the next one, it returns without calling Show. Otherwise Show runs after the follow-up
    /// is scheduled.
    /// </summary>
    private void Generate()
    {
        if (pause)
        {
            StartSequences(true);
            return;
        }

        sequenceController.SetDistance((int)_sceneGame.GetDistance());

        if (!sequenceController.IsOnUse() && !sequenceController.IsEnableNext() )
        {
            StartSequences(false);
        }
        else
        {
            if (sequenceController.IsOnUse() && !sequenceController.IsEnableNext() )
            {
                StartSequences(true);
                return;
            }
            else if (!sequenceController.IsOnUse() && sequenceController.IsEnableNext() )
            {
                StartSequences(false);
            }
            else if (sequenceController.IsOnUse() && sequenceController.IsEnableNext())
            {
                StartSequences(true);
            }
        }
        
        sequenceController.Show();
    }

    /// <summary>
    /// Stops new sequences from showing. Because WaitForFree is already running, the pool is reset
    /// 2.5 s later even if Continue is called in between, unless StopSequences stops all coroutines
    /// first.
    /// </summary>
    public void Pause()
    {
        StartCoroutine(WaitForFree());
        pause = true;
    }

    IEnumerator WaitForFree()
    {
        yield return new WaitForSeconds(2.5f);
        sequenceController.LocalFree();
    }

    public void Continue()
    {
        pause = false;
    }

    void Update()
    {
        if (!Enable)
            return;

        sequenceController.Update();
    }
    
}
