/*
 * Window whose Init skips the base logging and only runs the inherited InitComponents.
 */
using UnityEngine;

public class WindowPlanets : Window
{
  public WindowPlanets()
  {
  }

  public override void Init()
  {
    InitComponents();
  }
}
