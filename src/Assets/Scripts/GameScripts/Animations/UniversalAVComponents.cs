/*
 * Requires an Animation component, and its Init only runs the inherited InitComponents setup.
 */
using UnityEngine;

[RequireComponent(typeof(Animation))]
public class UniversalAVComponents : AudioVideoComponent
{
  public UniversalAVComponents()
  {
  }

  public void Init()
  {
    InitComponents();
  }
}
