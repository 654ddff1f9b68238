// Stand-in for Easy Font's EasyFontTextMesh: a text on screen, kept with its size and colours.
using UnityEngine;

public class EasyFontTextMesh : MonoBehaviour
{
	public string _text = string.Empty;
	public float Size = 1f;
	public Color FontColorTop = Color.white;
	public Color FontColorBottom = Color.white;
	public bool updateAlwaysOnEnable;

	/// <summary>
	/// Setting Text here only stores it, whereas Easy Font also rebuilds its mesh.
	/// </summary>
	public string Text { get { return _text; } set { _text = value ?? string.Empty; } }
}
