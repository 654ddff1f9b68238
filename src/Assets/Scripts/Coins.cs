/*
 * Keeps a reusable pool of coin instances that scroll left each frame and are recycled once they
 * pass an end marker. Coin.Init fills the Cache queue with inactive clones. Show dequeues one,
 * places it and moves it to InUse. Coin.Update, driven from LateUpdate, moves each in-use coin and
 * returns passed ones to Cache. Init should run before Show, since Show grows an empty pool under
 * the parent stored by Init.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Coins : MonoBehaviour
{
    /// <summary>
    /// One pooled coin: its instance, the end marker it is compared against, its per-frame speed
    /// and whether it has passed the marker.
    /// </summary>
    public class CacheData
    {
        public GameObject GameObject;
        public CoinRotate Rotate;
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
            Rotate = null;
            bOut = false;
        }

        /// <summary>
        /// Movement is a fixed step per call, not scaled by frame time. Once the end marker's x
        /// exceeds the coin's x, the coin is flagged and no longer moved. Example: coin at x 5, end
        /// at x -5, fspeed 0.1: about 101 calls before it is flagged.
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
    public class Coin
    {
        private GameObject parent;
        public GameObject Prefab;
        public GameObject end;
        private Queue<CacheData> Cache = new Queue<CacheData>();
        private List<CacheData> InUse = new List<CacheData>();

        public Coin()
        {
        }

        ~Coin()
        {
            Cache.Clear();
            InUse.Clear();
            Prefab = null;
            parent = null;
            end = null;
        }

        /// <summary>
        /// Adds count inactive clones to Cache. It appends rather than replaces, so repeated calls
        /// enlarge the pool. With no Prefab it adds nothing.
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
                c.Rotate = c.GameObject.GetComponent<CoinRotate>();
                c.Transform = end.transform;
                Cache.Enqueue(c);
                c.GameObject.transform.parent = (this.parent.transform);
                c.GameObject.SetActive(false);
            }
        }

        public void Update()
        {
            // Walks backwards so RemoveAt does not shift an entry past an index still to be
            // visited.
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

        /// <summary>
        /// Hands out a pooled entry without activating it or adding it to InUse. An empty pool
        /// first gains two entries, placed under a new empty GameObject if no parent was stored.
        /// </summary>
        public CacheData Get()
        {
            if (Cache.Count == 0)
            {
                if (parent == null) parent = new GameObject();
                Init(2, parent);
            }

            return Cache.Dequeue();
        }

        /// <summary>
        /// Only registers the entry for movement; activation and speed are left to the caller.
        /// </summary>
        public void Return(CacheData c)
        {
            InUse.Add(c);
        }

        public void Show(Vector3 pos, float fspeed)
        {
            if (Cache.Count == 0)
            {
                Init(2, parent);
            }
            CacheData c = Cache.Dequeue();
            c.fspeed = fspeed;
            c.GameObject.transform.position = pos;
            // Reused entries come back from Cache with bOut still true, so it is cleared before
            // the coin moves again.
            c.bOut = false;
            InUse.Add(c);
            c.GameObject.SetActive(true);
        }
    }

    /// <summary>
    /// Distance moved per LateUpdate, in world units.
    /// </summary>
    [SerializeField]
    private float fspeed;

    private bool bEnable;
    [SerializeField]
    private Coin gameCoin = new Coin();

    public Coins()
    {

    }

    void Start()
    {
    }

    public void Init(int _iCount = 10)
    {
        gameCoin.Init(_iCount, gameObject);
    }

    void LateUpdate()
    {
        // No coin is in use before the first Show, so updating is skipped until then.
        if (!bEnable)
        {
            return;
        }
        gameCoin.Update();
    }

    void Update()
    {
    }

    public void Show(Vector3 v3StartPos)
    {
        gameCoin.Show(v3StartPos, fspeed);
        bEnable = true;
    }
}
