/*
 * Streams prefab sequences across the screen from a pool holding one instance per prefab. Init
 * builds the pool and the name list, and StartThis resets the pool and enables per-frame movement.
 * StartSequences begins a self-renewing chain of GenerateSequence coroutines; each one calls
 * Generate, which records distance, schedules the next attempt and usually calls
 * SequenceController.Show. Show picks a random name and activates the matching instance at the
 * start marker. SequenceController.Update scrolls active instances left, returns passed ones to
 * Cache, and raises enableNext once the newest one's end has moved far enough on screen.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class FlySequenceContainer : MonoBehaviour
{
    /// <summary>
    /// One pooled sequence instance. Xpos plus the instance's x is treated as the sequence's end x.
    /// bOut marks the instance as passed and reusable, and LocalChecker makes the next-sequence
    /// signal fire once per pass.
    /// </summary>
    public class SequenceData
    {
        public const float fspeed = 0.1f;

        public GameObject GameObject;
        public Transform TransformStart;
        public Transform TransformEnd;
        public Transform TransformLocalEnd;
        public bool bOut;
        public bool bNextSequence;
        public string Name;
        bool LocalChecker = false;

        public int counter = 0;

        public float Xpos;

        public SequenceData()
        {
        }
        ~SequenceData()
        {
        }

        /// <summary>
        /// Moves left by the fixed 0.1 per call. Example: Xpos 10 and x 0 put the end at 10; after
        /// about 55 steps it reaches 4.5 and bNextSequence is raised. The instance is marked out
        /// once the end falls below EndPos's x, which also clears both flags for the next reuse.
        /// </summary>
        public void Update()
        {
            if (TransformEnd.position.x > Xpos + GameObject.transform.position.x)
            {
                bOut = true;
                bNextSequence = false;
                LocalChecker = false;
                return;
            }
            if (Xpos + GameObject.transform.position.x <= 4.5f && !LocalChecker)
            {
                LocalChecker = true;
                bNextSequence = true;
            }
            counter++;
            GameObject.transform.position = new Vector3(GameObject.transform.position.x - fspeed, GameObject.transform.position.y, GameObject.transform.position.z);
        }

        public bool IsOut()
        {
            return bOut;
        }

        /// <summary>
        /// Reads and clears the flag, so each raised signal is reported true only once.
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

    [System.Serializable]
    public class SequenceController
    {
        SceneGame _sceneGame;
        ChacracterController Controller;
        [Header("Game Objects")]
        [SerializeField]
        GameObject Parent;
        [SerializeField]
        public GameObject StartPos;
        [SerializeField]
        public GameObject EndPos;
        /// <summary>
        /// Highest distance reported through SetDistance; FreeSequences resets it to 0.
        /// </summary>
        [SerializeField]
        int Distance = 0;

        [Header("Settings")]
        [SerializeField]
        int Tier1;
        [SerializeField]
        float fSpeed;
        int RangeTier1 = 0;
        [SerializeField]
        string[] NamesTier1;

        public bool showInProgress;
        public bool enableNext;

        /// <summary>
        /// Cache holds instances available to show; DefaultCache keeps every instance in creation
        /// order for resets; InUse holds those on screen; tmpData parks entries passed over while
        /// searching Cache.
        /// </summary>
        [SerializeField]
        Queue<SequenceData> Cache = new Queue<SequenceData>();
        Queue<SequenceData> DefaultCache = new Queue<SequenceData>();
        [SerializeField]
        List<SequenceData> InUse = new List<SequenceData>();
        Queue<SequenceData> tmpData = new Queue<SequenceData>();
        

        /// <summary>
        /// Creates one inactive instance of the given prefab, keyed by the prefab's name, and
        /// registers it in both Cache and DefaultCache. It starts with bOut true, so the first Show
        /// treats it as free.
        /// </summary>
        public void Init(GameObject sequence, SceneGame game, ChacracterController _character)
        {
            _sceneGame = game;
            Controller = _character;
            SequenceData c = new SequenceData();
            c.GameObject = MonoBehaviour.Instantiate(sequence) as GameObject;
            c.Name = sequence.name;
            c.GameObject.transform.parent = (Parent.transform);
            c.GameObject.transform.position = sequence.transform.position;
            c.bOut = true;
            // TransformStart is the shared StartPos transform, so each Init call moves StartPos to
            // this instance's y; after all calls it holds the last instance's y.
            c.TransformStart = StartPos.transform;
            Vector3 tmp = c.GameObject.transform.position;
            c.TransformStart.position = new Vector3(StartPos.transform.position.x, tmp.y, StartPos.transform.position.z);
            c.TransformEnd = EndPos.transform;
            c.TransformLocalEnd = c.GameObject.GetComponent<Sequence>().GetSettings().PosEnd;
            // The end marker's world x at creation; it is reused on every show.
            c.Xpos = c.GameObject.GetComponent<Sequence>().GetSettings().PosEnd.position.x;

            c.GameObject.GetComponent<Sequence>().Init(_sceneGame, Controller);
            c.GameObject.GetComponent<Sequence>().ShowCoins();
            Cache.Enqueue(c);
            DefaultCache.Enqueue(c);
            c.GameObject.SetActive(false);
        }

        public void InitSettings(ChacracterController controller, int tier1Range, string[] sNameTier1)
        {
            this.Controller = controller;
            this.RangeTier1 = tier1Range;
            this.NamesTier1 = sNameTier1;
        }

        /// <summary>
        /// Returns false only when Cache is empty. Entries dequeued ahead of the chosen name are
        /// parked in tmpData and put back at the tail by ChangeSource, so Cache order rotates. A
        /// matching entry that is not yet out goes back to the queue, nothing is shown, and true is
        /// still returned.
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
            string Name = GetRandomName();
            SequenceData tmp = null;
            bool CreateNew = true;
            // If no remaining entry carries the chosen name, the loop ends with tmp holding the
            // last entry dequeued, and that entry is shown instead on the CreateNew path.
            while (Cache.Count > 0 && CreateNew)
            {
                tmp = Cache.Dequeue();
                if (Name.Equals(tmp.Name))
                {
                    if (tmp.IsOut())
                    {
                        if (!InUse.Contains(tmp))
                        {
                            InUse.Add(tmp);
                            CreateNew = false;
                            break;
                        }
                    }
                    else
                    {
                        tmpData.Enqueue(tmp);
                        ChangeSource();
                        return true;
                    }
                }
                else
                {
                    tmpData.Enqueue(tmp);
                }
            }
            ChangeSource();
            // Places the instance at the start marker's x and turns a positive z negative.
            // Example: z 0.3 becomes -0.3; z -0.3 stays as it is.
            tmp.GameObject.transform.position = new Vector3(tmp.TransformStart.transform.position.x, tmp.GameObject.transform.position.y,
                                                            tmp.GameObject.transform.position.z > 0 ? -tmp.GameObject.transform.position.z : tmp.GameObject.transform.position.z);
            tmp.bOut = false;

            // Resets the end marker so that Xpos plus the instance's x again measures its end.
            tmp.TransformLocalEnd.position = new Vector3(tmp.Xpos, 0, 0);
            tmp.GameObject.GetComponent<Sequence>().ShowCoins();
            tmp.counter = 0;
            enableNext = false;
            if (CreateNew)
            {
                if (!InUse.Contains(tmp))
                {
                    InUse.Add(tmp);
                    // ChangeSource has already queued tmp again, so it is filtered back out of
                    // Cache while it is on screen.
                    Cache = new Queue<SequenceData>(Cache.Where(d => d != tmp));
                    tmp.GameObject.SetActive(true);
                }
            }
            else
            {
                // A matched entry was added to InUse inside the loop without being activated; this
                // activates it, along with any other inactive in-use entry of the same name.
                for (int i = 0; i < InUse.Count; i++)
                {
                    if (Name == InUse[i].Name && !InUse[i].GameObject.activeSelf)
                    {
                        InUse[i].GameObject.SetActive(true);
                    }
                }
            }
            showInProgress = false;
            return true;
        }

        public string GetRandomName()
        {
            return NamesTier1[Random.Range(0, NamesTier1.Length)];
        }

        /// <summary>
        /// Walks backwards so removals do not skip entries. Only the entry at the last index, the
        /// most recently added one still on screen, can set enableNext, and the flag then stays
        /// true until the next Show clears it.
        /// </summary>
        public void Update()
        {
            for (int i = InUse.Count - 1; i >= 0; i--)
            {
                SequenceData c = InUse[i];
                if (c.IsOut())
                {
                    Cache.Enqueue(InUse[i]);
                    InUse.RemoveAt(i);
                    c.GameObject.SetActive(false);
                }
                else
                {
                    c.Update();
                    if (i == InUse.Count - 1)
                    {
                        if (c.IsEnableNext())
                        {
                            enableNext = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Keeps the largest value seen; smaller values are ignored.
        /// </summary>
        public void SetDistance(int iValue)
        {
            if (iValue > Distance)
            {
                Distance = iValue;
            }
        }

        public bool IsOnUse()
        {
            return InUse.Count > 0;
        }

        public bool IsEnableNext()
        {
            return enableNext;
        }

        void ChangeSource()
        {
            SequenceData tmp;
            while (tmpData.Count > 0)
            {
                tmp = tmpData.Dequeue();
                Cache.Enqueue(tmp);
            }

        }

        /// <summary>
        /// Returns every instance to the pool in creation order. Each is marked out, has its flags
        /// reset, is moved back to the start x, hidden, and queued into Cache. The local tmpData,
        /// which hides the field, only carries DefaultCache's entries so they can be queued back in
        /// the same order.
        /// </summary>
        public void FreeSequences()
        {
            InUse.Clear();
            Cache.Clear();
            this.tmpData.Clear();
            Queue<SequenceData> tmpData = new Queue<SequenceData>();
            SequenceData tmp = null;
            while (DefaultCache.Count > 0)
            {
                tmp = DefaultCache.Dequeue();
                tmp.bOut = true;
                tmp.bNextSequence = false;
                tmp.ResetChecker();
                tmp.GameObject.transform.position = new Vector3(tmp.TransformStart.transform.position.x, tmp.GameObject.transform.position.y,
                                                            tmp.GameObject.transform.position.z > 0 ? -tmp.GameObject.transform.position.z : tmp.GameObject.transform.position.z);
                tmp.GameObject.SetActive(false);
                tmpData.Enqueue(tmp);
                Cache.Enqueue(tmp);
            }
            while (tmpData.Count > 0)
            {
                DefaultCache.Enqueue(tmpData.Dequeue());
            }
            Distance = 0;
        }
    }

    [SerializeField]
    SequenceController sequenceController;
    [SerializeField]
    ChacracterController _character;
    [SerializeField]
    SceneGame _sceneGame;
    [SerializeField]
    GameObject[] goTier1;

    public bool Enable;
    public bool disable = false;

    /// <summary>
    /// Must run before StartSequences, because the name list that Show picks from is set here.
    /// Names come from the prefabs, and each prefab gets exactly one pooled instance.
    /// </summary>
    public void Init()
    {

        string[] _sTier1 = new string[goTier1.Length];
        for (int i = 0; i < _sTier1.Length; i++)
        {
            _sTier1[i] = goTier1[i].name;
        }


        sequenceController.InitSettings(_character, goTier1.Length, _sTier1);
        for (int i = 0; i < _sTier1.Length; i++)
        {
            sequenceController.Init(goTier1[i], _sceneGame, _character);
        }
        transform.position = new Vector3(0, -2.18f, -1.542969f);
    }

    /// <summary>
    /// Resets the pool and turns on per-frame movement; it does not start generation.
    /// </summary>
    public void StartThis()
    {
        sequenceController.FreeSequences();
        Enable = true;
    }

    public void StartSequences(bool IsUse = false, bool bNow = false)
    {
        StartCoroutine(GenerateSequence(IsUse, bNow));
    }

    /// <summary>
    /// Stops movement and every pending GenerateSequence coroutine, which ends the chain.
    /// </summary>
    public void StopSequences()
    {
        Enable = false;
        StopAllCoroutines();
    }

    /// <summary>
    /// Resets the pool but leaves Enable and any running coroutines as they are.
    /// </summary>
    public void StopThis()
    {
        sequenceController.FreeSequences();
    }

    /// <summary>
    /// With bNow, Generate runs in the same frame. Otherwise it first waits a random 0.1–0.6 s,
    /// whatever IsUse is.
    /// </summary>
    IEnumerator GenerateSequence(bool IsUse, bool bNow = false)
    {
        if (bNow)
        {
            Generate();
        }
        else
        {
            if (!IsUse && !bNow)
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



    }

    /// <summary>
    /// Every branch schedules another GenerateSequence, so each call keeps the chain going. When a
    /// sequence is on screen and the next is not yet enabled, it returns before Show; in the other
    /// three cases it calls Show.
    /// </summary>
    void Generate()
    {
        sequenceController.SetDistance((int)_sceneGame.GetDistance());
        if (!sequenceController.IsOnUse() && !sequenceController.IsEnableNext())
        {
            // START CORUTINE 
            StartSequences(false);
        }
        else if (sequenceController.IsOnUse() && !sequenceController.IsEnableNext() )
        {
            // START CORUTINE
            StartSequences(true);
            return;
        }
        else if (!sequenceController.IsOnUse() && sequenceController.IsEnableNext() )
        {
           //  START CORUTINE
            StartSequences(false);
        }
        else if (sequenceController.IsOnUse() && sequenceController.IsEnableNext() )
        {
           //  START CORUTINE 

            StartSequences(true);
        }

        sequenceController.Show();

    }

    private void Update()
    {
        if (!Enable)
        {
            return;
        }
        sequenceController.Update();
    }
}
