using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using Spine.Unity;
using UnityEngine;

/// <summary>
/// The host's part of the player: starts the built scene, runs frames and turns a person's typed commands
/// into input (wait S, click NAME, key NAME, hold NAME S, show).
/// </summary>
public class Host
{
	readonly TextWriter _output;

	public Host(TextWriter _writer)
	{
		_output = _writer;
	}

	/// <summary>A new start of the game: the scene built and loaded, Random seeded so that runs repeat.</summary>
	public static void Start(int _iSeed = 1)
	{
		Engine.Reset();
		UnityEngine.Random.InitState(_iSeed);
		SceneBuilder.Build();
		Engine.Load();
	}

	/// <summary>Reads commands until the end of input or until the game quits.</summary>
	public void Run(TextReader _input)
	{
		string _sLine;
		while (!Application.isQuitting && (_sLine = _input.ReadLine()) != null)
		{
			if (_sLine.Trim().Length == 0)
				continue;
			_output.WriteLine("> " + _sLine.Trim());
			Execute(_sLine);
		}
		_output.WriteLine(Application.isQuitting ? "the game quit" : "end of input");
	}

	public void Execute(string _sLine)
	{
		string[] _sWords = _sLine.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		string _sArg = _sWords.Length > 1 ? _sWords[1] : string.Empty;
		float _fSeconds;
		switch (_sWords[0])
		{
			case "wait":
				if (!float.TryParse(_sArg, NumberStyles.Float, CultureInfo.InvariantCulture, out _fSeconds))
				{
					_output.WriteLine("wait takes seconds, as: wait 2.5");
					return;
				}
				Engine.Run(_fSeconds);
				break;
			case "click":
				Click(_sArg);
				break;
			case "key":
				KeyCode _key;
				if (!Enum.IsDefined(typeof(KeyCode), _sArg) || !Enum.TryParse(_sArg, out _key))
				{
					_output.WriteLine("no key " + _sArg);
					return;
				}
				Input.PressKey(_key);
				Engine.Frame();
				break;
			case "hold":
				if (_sWords.Length < 3 || !float.TryParse(_sWords[2], NumberStyles.Float, CultureInfo.InvariantCulture, out _fSeconds))
				{
					_output.WriteLine("hold takes a name and seconds, as: hold 4.BtnFly 1");
					return;
				}
				Hold(_sArg, _fSeconds);
				break;
			case "show":
				Show();
				break;
			default:
				_output.WriteLine("commands: wait S, click NAME, key NAME, hold NAME S, show");
				break;
		}
	}

	static bool shown(GameObject _go)
	{
		Vector3 _v3Scale = _go.transform.lossyScale;
		return _go.activeInHierarchy && _v3Scale.x != 0f && _v3Scale.y != 0f;
	}

	/// <summary>Within the main camera's view.</summary>
	static bool onScreen(Transform _t)
	{
		Camera _camera = Camera.main;
		if (_camera == null)
			return true;
		Vector3 p = _camera.WorldToScreenPoint(_t.position);
		return p.x >= 0 && p.x <= Screen.width && p.y >= 0 && p.y <= Screen.height;
	}

	static string path(Transform _t)
	{
		return _t.parent == null ? _t.name : path(_t.parent) + "/" + _t.name;
	}

	/// <summary>The shown object with that name, or whose path ends with it (as "2.AchievemetPack/Achievement1/BtnClaim").</summary>
	static GameObject find(string _sName)
	{
		return UnityEngine.Object.FindObjectsOfType<Transform>().Select(t => t.gameObject)
			.FirstOrDefault(go => shown(go) && (go.name == _sName || path(go.transform).EndsWith("/" + _sName)));
	}

	void Click(string _sName)
	{
		GameObject _go = find(_sName);
		tk2dUIItem _item = _go == null ? null : _go.GetComponent<tk2dUIItem>();
		if (_item == null)
		{
			_output.WriteLine("no button " + _sName + " is shown");
			return;
		}
		_item.SimulateClick();
		Engine.Frame();
	}

	void Hold(string _sName, float _fSeconds)
	{
		GameObject _go = find(_sName);
		if (_go == null || Camera.main == null)
		{
			_output.WriteLine("no " + _sName + " is shown");
			return;
		}
		Input.mousePosition = Camera.main.WorldToScreenPoint(_go.transform.position);
		Input.HoldKey(KeyCode.Mouse0);
		Engine.Run(_fSeconds);
		Input.ReleaseKey(KeyCode.Mouse0);
		Engine.Frame();
	}

	/// <summary>What the screen shows: the scene, then each shown text, sprite, button and skeleton, in the scene's order.</summary>
	public void Show()
	{
		ScenesController _scrScenes = UnityEngine.Object.FindObjectOfType<ScenesController>();
		_output.WriteLine("scene: " + (_scrScenes == null ? "none" : _scrScenes.GetActualScene().ToString()));
		foreach (Transform _root in UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.parent == null))
			show(_root);
	}

	void show(Transform _t)
	{
		if (!shown(_t.gameObject))
			return;
		if (onScreen(_t))
		{
			EasyFontTextMesh _text = _t.GetComponent<EasyFontTextMesh>();
			if (_text != null)
				_output.WriteLine(_t.name + ": " + _text.Text);
			tk2dBaseSprite _sprite = _t.GetComponent<tk2dBaseSprite>();
			if (_sprite != null && _sprite.spriteName.Length > 0 && _sprite.color.a > 0f)
				_output.WriteLine(_t.name + ": sprite " + _sprite.spriteName + (_sprite.color.Equals(Color.white) ? string.Empty : ", " + _sprite.color));
			if (_t.GetComponent<tk2dUIItem>() != null)
				_output.WriteLine("button: " + _t.name);
			SkeletonAnimation _spine = _t.GetComponent<SkeletonAnimation>();
			if (_spine != null)
			{
				Spine.TrackEntry _entry = _spine.state.GetCurrent(0);
				_output.WriteLine(_t.name + ": skin " + _spine.skeleton.skin + ", animation " + (_entry == null ? "none" : _entry.Animation.name));
			}
		}
		foreach (Transform _child in _t)
			show(_child);
	}
}
