using System;
using UnityEngine;


[Serializable]
public class AppComponents
{
	public GameObject _goManager;
}
