/*
 * Radio button that holds background, icon, lock and unlock objects, a title text and an array of
 * other radio buttons; its Start and Update are empty, so nothing here changes its flags, and it
 * acts like the base Button.
 */
using System;
using UnityEngine;

[Serializable]
public class BtnRadioComponents
{
	public GameObject _goSprBackground;
	public GameObject _goSprIcon;
	public GameObject _goLock;
	public GameObject _goUnlock;
	public EasyFontTextMesh _fntBtnTitle;
	 
	public BtnRadioComponents()
	{
	}
}

[RequireComponent(typeof(BoxCollider), typeof(tk2dUIItem))]
public class ButtonRadio : Button
{
	[SerializeField]
	BtnRadioComponents _components;
	public ButtonRadio[] _scrBtnDependences;

  bool _bActivate = false;
	bool _bUnlock = false;

  public ButtonRadio()
  {
  }

  // Use this for initialization
  void Start ()
  {
  }

  // Update is called once per frame
  void Update ()
  {
  }
}
