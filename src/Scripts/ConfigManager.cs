using UnityEngine;

public class ConfigManager : MonoBehaviour
{
	public AppConfig	_confApp;
	public LevelConfig	_confLevel;
	public TextConfig	_confText;
	public GameConfig	_confGame;

	// the configs sit on the manager object; the texts come from the TextConfigData asset
	public void Init()
	{
		_confApp	= GetComponent<AppConfig>();
		_confLevel	= GetComponent<LevelConfig>();
		_confText	= GetComponent<TextConfig>();
		_confGame	= GetComponent<GameConfig>();
		_confText.loadConfig(Resources.Load<TextConfigData>("TextConfigData"));
	}
}
