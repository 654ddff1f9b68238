using System;
using UnityEngine;


/// <summary>
/// Serializable so its field shows and saves inside the owning component's inspector.
/// </summary>
[Serializable]
public class AppComponents
{
	public GameObject _goManager;
}

public class AppConfig : MonoBehaviour
{
	// security settings of the exported data (Data.Encrypt): key, vector and key size in bits
	public string _sSecurity = "BlueLineEndlessRunner.DashMaster";
	public string _sSecurityVector = "BlueLine.Vector";
	public int _iSecurity = 256;
}
