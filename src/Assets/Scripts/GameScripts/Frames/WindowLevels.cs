/*
 * Window whose Init logs through the base Init and then runs the inherited InitComponents.
 */
using UnityEngine;

public class WindowLevels : Window
{
  public WindowLevels()
  {
  }

  public override void Init()
  {
    base.Init();
    InitComponents();
  }
}
