/*
 * Writes a "Class.Method: message" line to Unity's log, but only while _bEnableLogging is true.
 */
using UnityEngine;

public static class Util
{
	public static bool _bEnableLogging = false;

	public static void WriteLog(string _sClass, string _sMethod, string _sMessage)
	{
		if (_bEnableLogging)
			Debug.Log(_sClass + "." + _sMethod + ": " + _sMessage);
	}
}
