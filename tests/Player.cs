using System;
using System.IO;
using UnityEngine;

/// <summary>A person at the example: a new saved game, the game started from the example's scene, commands typed.</summary>
public class Player
{
	readonly StringWriter _output = new StringWriter();
	readonly Host _host;

	public Player(System.Action _saveBefore = null)
	{
		// A new file for each player, so tests share no saved game.
		PlayerPrefs.FilePath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		if (_saveBefore != null)
			_saveBefore();
		Host.Start();
		_host = new Host(_output);
	}

	/// <summary>Types the commands, one a line, and gives what the last one printed.</summary>
	public string Type(params string[] _commands)
	{
		string _sLast = string.Empty;
		foreach (string c in _commands)
		{
			_output.GetStringBuilder().Clear();
			_host.Execute(c);
			_sLast = _output.ToString();
		}
		return _sLast;
	}

	/// <summary>A later start of the game on the same saved game.</summary>
	public Player Restart()
	{
		string _sFile = PlayerPrefs.FilePath;
		// The constructor first picks a new file, and this action restores the old one before the
		// game starts.
		return new Player(() => PlayerPrefs.FilePath = _sFile);
	}
}
