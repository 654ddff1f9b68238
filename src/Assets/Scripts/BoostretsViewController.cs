/*
 * Lays out the on-screen booster timers for a game scene. Showing a booster either reloads its
 * timer, if it is already shown, or takes the matching view from a fixed pool, shifts the shown
 * views into the layout for the new count and adds it. Each frame the first view found inactive is
 * dropped, SceneGame is told to deactivate that booster, and the rest are reordered. Init must set
 * the scene before Update or Stop runs, since both call it.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class BoosterViewComponents
{
    /// <summary>
    /// Pool of views, one per booster type, and end positions for layouts of one, two or three
    /// views, indexed by slot.
    /// </summary>
    public BoosterWindowController[] _scrBoosterViews;
    public Vector3[] v3BoosterOne;
    public Vector3[] v3BoosterTwo;
    public Vector3[] v3BoosterThree;
}


public class BoostretsViewController : MonoBehaviour {

    [SerializeField]
    private BoosterViewComponents _components;
    private SceneGame _sceneGame;

    [SerializeField]
    public List<BoosterWindowController> boosters = new List<BoosterWindowController>();

    public void Init(SceneGame _game)
    {
        _sceneGame = _game;
    }

	// Update is called once per frame
	void Update () {
        updateBoosters();
	}

    private void updateBoosters()
    {
        for (int i = 0; i < boosters.Count; i++)
        {
            if (!boosters[i].IsActive())
            {
                _sceneGame.DeactivateBooster(boosters[i]._eType);
                // Only one view is removed per frame and the loop ends right away, so the removal
                // never shifts an index still being read; others wait for later frames.
                boosters.Remove(boosters[i]);
                ReorderViews();
               return;
            }
        }
    }

    public void ReorderViews()
    {
        // Layouts exist for one to three views; with none or more than three, positions stay as
        // they are.
        if (boosters.Count == 1)
        {
            setNewPositions(_components.v3BoosterOne);
        }
        if (boosters.Count == 2)
        {
            setNewPositions(_components.v3BoosterTwo);
        }
        if (boosters.Count == 3)
        {
            setNewPositions(_components.v3BoosterThree);
        }
    }

    public void ShowBoosterView(eBoosterType type, float fDuration)
    {
        for (int i = 0; i < boosters.Count; i++)
        {
            if (boosters[i].GetBoosterType() == type)
            {
                boosters[i].ReloadBooster();
                return;
            }
        }

        for (int i = 0; i < _components._scrBoosterViews.Length; i++)
        {
            if (type == _components._scrBoosterViews[i].GetBoosterType())
            {
                // The new view takes the last slot of the layout for the new count; with three or
                // more already shown, no end position is set before it is shown.
                if (boosters.Count == 0)
                {
                    _components._scrBoosterViews[i].SetEndPos(_components.v3BoosterOne[0]);
                }
                else if (boosters.Count == 1)
                {
                    setNewPositions(_components.v3BoosterTwo);
                    _components._scrBoosterViews[i].SetEndPos(_components.v3BoosterTwo[1]);
                }
                else if (boosters.Count == 2)
                {
                    setNewPositions(_components.v3BoosterThree);
                    _components._scrBoosterViews[i].SetEndPos(_components.v3BoosterThree[2]);
                }
                _components._scrBoosterViews[i].Show(fDuration);
                boosters.Add(_components._scrBoosterViews[i]);
            }
        }
    }

    /// <summary>
    /// Needs at least as many positions as shown views.
    /// </summary>
    private void setNewPositions(Vector3[] positions)
    {
        for (int j = 0; j < boosters.Count; j++)
        {
            boosters[j].SetEndPos(positions[j]);
            boosters[j].Move();
        }
    }

    /// <summary>
    /// Returns null when no pooled view has the type.
    /// </summary>
    public BoosterWindowController GetBoosterViewByType(eBoosterType type)
    {
        for (int i = 0; i < _components._scrBoosterViews.Length; i++)
        {
            if (type == _components._scrBoosterViews[i].GetBoosterType())
                return _components._scrBoosterViews[i];
        }
        return null;
    }

    public void InitBoosterViews(SceneGame game)
    {
        for (int i = 0; i < _components._scrBoosterViews.Length; i++)
            _components._scrBoosterViews[i].Init(game);
    }

    public void Stop()
    {
        if (boosters.Count == 0)
            return;

        // Each call stops and removes the view at index 0, then calls itself on the shorter list;
        // once the list is empty the recursion returns, and the loop's check then ends the outer
        // calls too.
        for (int i = 0; i < boosters.Count; i++)
        {
            boosters[i].Stop();
            _sceneGame.DeactivateBooster(boosters[i]._eType);
            boosters.Remove(boosters[i]);
            Stop();
        }
    }
}
