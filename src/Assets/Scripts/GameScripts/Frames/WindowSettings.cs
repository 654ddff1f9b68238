/*
 * Window whose Init skips the base logging and only runs the inherited InitComponents.
 */
using UnityEngine;

public class WindowSettings : Window
{
  public WindowSettings()
  {
  }

  public override void Init()
  {
    InitComponents();
  }
}
