/*
 * Owns the background-music AudioSource and the music and sound on/off settings, which it loads
 * from and saves to Data. PlayGame and PlayMenu only arm a cross-fade. Update then steps the
 * volume each frame, swaps the clip when it dips below 0.4, and stops once it climbs back to 1.
 */
using UnityEngine;

[System.Serializable]
public class MusicSources
{
	public AudioClip			_clipMenu;
	public AudioClip			_clipGame;
}

public class MusicController : MonoBehaviour
{
	private AppController _appController;
	private AudioSource			_audioSource;
	public bool					_bEnableMusic;
	public bool					_bEnableSounds;

	public MusicSources			_musicSources;

	private bool				_bFromGameToMenu;
	private bool				_bFromMenuToGame;
	private Volume 				_eVolumeState;
	/// <summary>
	/// Current fade volume, shared by both fade directions and left at 1 after each fade finishes.
	/// </summary>
	private float				_fDefaultVal = 1f;	

	private float				_fActVol;

	private enum Volume
	{
		_eVolumeUp = 0,
		_eVolumeDown
	}

	public void Init(AppController _AppController)
	{
		_appController = _AppController;
		_audioSource = GetComponent<AudioSource>();
		loadData();
		if(IsEnableMusic())
		{
			playAudioClip(_musicSources._clipMenu);
		}
	}

	void Update()
	{
		updateFromMenuToGame();
		updateFromGameToMenu();

	}

	void updateFromMenuToGame()
	{
		if(!_bFromMenuToGame)
			return;

		if(_eVolumeState == Volume._eVolumeDown)
		{

			// Steps of 0.0125 per frame: from 1, the volume drops below 0.4 after about 49 frames,
			// then the new clip rises back to 1 in about as many, so a switch takes roughly 98
			// frames.
			_fDefaultVal -= 0.0125f;
			_audioSource.volume = _fDefaultVal;
			if(_fDefaultVal < 0.4f)
			{
				_eVolumeState = Volume._eVolumeUp;
				playMusicGame();
			}
				

		}else{

			_fDefaultVal += 0.0125f;
			_audioSource.volume = _fDefaultVal;
			if(_fDefaultVal >= 1f){
				_bFromMenuToGame = false;
				_fDefaultVal = 1f;
				_audioSource.volume = _fDefaultVal;
			}

		}
	}

	void updateFromGameToMenu()
	{
		if(!_bFromGameToMenu)
			return;

		if(_eVolumeState == Volume._eVolumeDown)
		{

			_fDefaultVal -= 0.0125f;
			_audioSource.volume = _fDefaultVal;
			if(_fDefaultVal < 0.4f)
			{
				_eVolumeState = Volume._eVolumeUp;
				playMusicMenu();
			}
				

		}else{

			_fDefaultVal += 0.0125f;
			_audioSource.volume = _fDefaultVal;
			if(_fDefaultVal >= 1f){
				_bFromGameToMenu = false;
				_fDefaultVal = 1f;
				_audioSource.volume = _fDefaultVal;
			}

		}
	}
	
	

	void loadData()
	{
		_bEnableMusic	= Data.LoadMusicSettings();
		_bEnableSounds	= Data.LoadSoundsSettings();
	}

	void saveMusicData()
	{
		Data.SaveMusicSettings(IsEnableMusic());
	}

	void saveSoundsData()
	{
		Data.SaveSoundsSettings(IsEnableSounds());
	}

	void playMusicMenu()
	{
		playAudioClip(_musicSources._clipMenu);
	}

	void playMusicGame()
	{
		playAudioClip(_musicSources._clipGame);
	}

	public bool IsEnableMusic()
	{
		return _bEnableMusic;
	}

	public bool IsEnableSounds()
	{
		return _bEnableSounds;
	}

	void turnOnMusic()
	{
		// The flag flips before playing because playAudioClip returns early while music is
		// disabled; the pause scene counts as gameplay when choosing the clip.
		_bEnableMusic = !_bEnableMusic;
		if(_appController.GetSceneController().IsGameScene() || _appController.GetSceneController().GetActualScene() == eScenes._eSceneGamePause){
			playMusicGame();
		}else{
			playMusicMenu();
		}
	}

	void turnOffMusic()
	{
		_bEnableMusic = !_bEnableMusic;
		stopAudio();		
	}

	void turnOnSounds()
	{
		_bEnableSounds = !_bEnableSounds;
	}

	void turnOffSounds()
	{
		_bEnableSounds = !_bEnableSounds;
	}

	/// <summary>
	/// Saves the toggled setting and returns it.
	/// </summary>
	public bool SwitchMusic()
	{
		if(IsEnableMusic())
			turnOffMusic();
		else
			turnOnMusic();

		saveMusicData();
		return IsEnableMusic();
	}

	public bool SwitchSounds()
	{
		if(IsEnableSounds())
			turnOffSounds();
		else
			turnOnSounds();

		saveSoundsData();
		return IsEnableSounds();
	}

	void playAudioClip(AudioClip _clip)
	{
		// This guard also covers the fade's clip swap, so with music off a fade changes the volume
		// but starts no clip.
		if(!IsEnableMusic()) { return; }
		_audioSource.clip = _clip;
		_audioSource.Play();
	}

	void stopAudio()
	{
		_audioSource.Stop();
	}

	public void PlayGame()
	{
		// Setting both direction flags here keeps only one fade running; a fade already in
		// progress continues from its current volume.
		_eVolumeState 	= Volume._eVolumeDown;
		_bFromGameToMenu = false;
		_bFromMenuToGame = true;
	}

	public void PlayMenu()
	{
		_eVolumeState 	= Volume._eVolumeDown;
		_bFromGameToMenu = true;
		_bFromMenuToGame = false;
	}
}
