/*
 * Spawns scenery sprites at fixed front or back start positions and scrolls them left until they
 * pass an end marker, reusing a pool of tk2d sprite instances. The Generate coroutine picks a
 * layer at random, shows one decor unless the background is in a tunnel, waits a random interval,
 * and after ten rounds starts itself again. Update moves the pool only after StartThis has set
 * bGenerate and at least one decor has been shown. Pause stops new decor at once and hides the
 * object after 3.5 s; Continue re-shows it and restarts generation after a delay.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class Decors : MonoBehaviour
{
    /// <summary>
    /// Same movement rule as the coin pool, but holding a sprite that is retextured on each reuse.
    /// </summary>
    public class CacheData
    {
        public GameObject GameObject;
        public tk2dSprite Sprite;
        public Transform Transform;
        public float fspeed;
        public bool bOut;

        public CacheData()
        {
        }

        ~CacheData()
        {
            GameObject = null;
            Transform = null;
            Sprite = null;
            bOut = false;
        }

        /// <summary>
        /// Moves left by fspeed per call, regardless of frame time, until the end marker's x
        /// exceeds the decor's x. From then on it only holds bOut.
        /// </summary>
        public void Update()
        {
            if (Transform.position.x > GameObject.transform.position.x)
            {
                bOut = true;
                return;
            }
            GameObject.transform.position = new Vector3(GameObject.transform.position.x - fspeed, GameObject.transform.position.y, GameObject.transform.position.z);
        }

        public bool IsOut()
        {
            return bOut;
        }
    }

    [System.Serializable]
    public class DecorEffect
    {
        private GameObject parent;
        public GameObject Prefab;
        public GameObject Parent;
        public string[] SprNames;
        public GameObject end;
        private Queue<CacheData> Cache = new Queue<CacheData>();
        private List<CacheData> InUse = new List<CacheData>();

        public DecorEffect()
        {
        }

        ~DecorEffect()
        {
            Cache.Clear();
            InUse.Clear();
            Prefab = null;
            parent = null;
            end = null;
        }

        /// <summary>
        /// Adds count inactive clones. Calls add to the pool rather than replace it, so Start's 12
        /// and any Init call accumulate.
        /// </summary>
        public void Init(int count, GameObject parent)
        {
            if (Prefab == null)
            {
                return;
            }
            this.parent = parent;
            for (int i = 0; i < count; i++)
            {
                CacheData c = new CacheData();
                c.GameObject = MonoBehaviour.Instantiate(Prefab) as GameObject;
                c.GameObject.transform.parent = (Parent.transform);
                c.Sprite = c.GameObject.GetComponent<tk2dSprite>();
                // Even-indexed clones get +0.01 on z and odd ones +0.02, so clones made in one
                // call alternate between two depths. Example: indices 0, 1, 2 get 0.01, 0.02,
                // 0.01.
                c.GameObject.transform.position = new Vector3(c.GameObject.transform.position.x, c.GameObject.transform.position.y, c.GameObject.transform.position.z + (i % 2 == 0 ? 0.01f : 0.02f));
                c.Transform = end.transform;
                Cache.Enqueue(c);
                // Assigning transform.parent keeps world position, so the z offset survives the
                // final reparent under the pool owner.
                c.GameObject.transform.parent = (this.parent.transform);
                c.GameObject.SetActive(false);
            }
        }

        public void Update()
        {
            for (int i = InUse.Count - 1; i >= 0; i--)
            {
                CacheData c = InUse[i];
                if (c.IsOut())
                {
                    Cache.Enqueue(InUse[i]);
                    InUse.RemoveAt(i);
                    c.GameObject.SetActive(false);
                }
                else
                {
                    c.Update();
                }
            }
        }

        public CacheData Get()
        {
            if (Cache.Count == 0)
            {
                if (parent == null) parent = new GameObject();
                Init(2, parent);
            }

            return Cache.Dequeue();
        }

        public void Return(CacheData c)
        {
            InUse.Add(c);
        }

        /// <summary>
        /// When every pooled decor is in use, the call shows nothing; unlike Get, it never grows
        /// the pool.
        /// </summary>
        public void ShowDecor(Vector3 pos, float fspeed, string spriteName)
        {
            if (Cache.Count == 0)
            {
                return;
            }
            CacheData c = Cache.Dequeue();
            c.Sprite.SetSprite(spriteName);

            c.fspeed = fspeed;
            c.GameObject.transform.position = pos;
            InUse.Add(c);
            c.GameObject.SetActive(true);
        }
    }

    [SerializeField]
    private Vector3 v3StartPositionFront;
    [SerializeField]
    private Vector3 v3StartPositionBack;
    [SerializeField]
    private Vector3 v3StartPositionBack2;
    [SerializeField]
    private float fspeedFront;
    [SerializeField]
    private float fspeedBack;
    [SerializeField]
    private string[] SprNamesFront;
    [SerializeField]
    private string[] SprNamesBack;
    [SerializeField]
    private Background backgroundGenerator;

    private bool bEnable;
    private bool pause;

    private bool bGenerate;

    private bool inited;

    [SerializeField]
    private DecorEffect gameDecors = new DecorEffect();

    public Decors()
    {
    }

    void Start()
    {
        if (inited)
        {
            return;
        }
        inited = true;
        // Creates the default pool of 12 the first time Start runs.
        gameDecors.Init(12, gameObject);
    }

    public void Init(int _iCount = 8)
    {
        gameDecors.Init(_iCount, gameObject);
    }

    /// <summary>
    /// Starts a new Generate coroutine on each call; calling it while one is running gives two
    /// interleaved generators.
    /// </summary>
    public void StartGenerate(bool pause = false)
    {
        StartCoroutine(Generate(pause));
    }

    public void StartThis()
    {
        bGenerate = true;
    }

    public void StopThis()
    {
        bGenerate = false;
    }

    /// <summary>
    /// Unlike StopThis, also ends every running coroutine on this component, including a pending
    /// WaitForPause.
    /// </summary>
    public void StopGenerate()
    {
        bGenerate = false;
        StopAllCoroutines();
    }

    /// <summary>
    /// With pause, the first decor waits 2.5 s. Each round uses Random.Range(1, 99), which returns
    /// 1 to 98; the 49 even values choose the front layer, an even chance. Front rounds wait
    /// 1.0–2.2 s, back rounds 0.5–2.1 s.
    /// </summary>
    IEnumerator Generate(bool pause = false)
    {
        if (pause)
        {
            yield return new WaitForSeconds(2.5f);
        }
        for (int i = 0; i < 10; i++)
        {


            bool _bFront = Random.Range(1, 99) % 2 == 0;

            // In a tunnel the round still waits, so only the decor is skipped, not the timing.
            if (!backgroundGenerator.IsTunel())
            {
                ShowDecors(_bFront);
            }

            if (_bFront)
            {
                yield return new WaitForSeconds(Random.Range(1.0f, 2.2f));
            }
            else
            {
                yield return new WaitForSeconds(Random.Range(.5f, 2.1f));
            }
        }
        // Chains a fresh coroutine without the initial delay, so generation runs until
        // StopGenerate or deactivation.
        StartGenerate();
    }
    void Update()
    {
        if (!bGenerate)
        {
            return;
        }
        if (!bEnable)
        {
            return;
        }
        gameDecors.Update();
    }

    public void ShowDecors(bool bFront)
    {
        if (pause)
        {
            return;
        }
        // Random.Range with an int maximum excludes the maximum, so every array index can be
        // picked. An empty name array makes this throw.
        string _name = bFront ? SprNamesFront[Random.Range(0, SprNamesFront.Length)] : SprNamesBack[Random.Range(0, SprNamesBack.Length)];

        // Front decor always uses the front position. Back decor uses v3StartPositionBack only for
        // the name "img_strom-1" and v3StartPositionBack2 for every other name. Each layer moves
        // at its own speed.
        gameDecors.ShowDecor(bFront ? v3StartPositionFront : _name.Equals("img_strom-1") ? v3StartPositionBack : v3StartPositionBack2, bFront ? fspeedFront : fspeedBack, _name);
        bEnable = true;
    }

    public void Pause()
    {
        // Deactivating the GameObject after 3.5 s also stops its coroutines and Update, so decor
        // already on screen can keep moving until then.
        pause = true;
        StartCoroutine(WaitForPause());
    }

    public void Continue()
    {
        pause = false;
        gameObject.SetActive(true);
        // Restarts generation with the 2.5 s initial wait.
        StartGenerate(true);

    }

    IEnumerator WaitForPause()
    {
        yield return new WaitForSeconds(3.5f);
        gameObject.SetActive(false);
    }
}
