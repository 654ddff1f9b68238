/*
 * Pause screen. On every show it fills in the saved distance and coin totals and the localized
 * pause label. It also lists the current achievement pack, marking each entry done or not, and
 * ShowWithDelay additionally updates the music button sprite. The pack index is a static value
 * loaded from Data at Init and by reloadAchievementLvl.
 */
using UnityEngine;

[System.Serializable]
public class SceneGamePauseComponents
{
	public		ButtonFuncion			_scrBtnPlay;
	public		ButtonFuncion			_scrBtnMusic;
	public		ButtonFuncion			_scrBtnHome;
	
	public		UniversalAVComponents	_scrBtnGroup;
	public		UniversalAVComponents	_scrTablesGroup;
	
	public		EasyFontTextMesh		_scrFntDistance;
	public		EasyFontTextMesh		_scrFntEarnedCoins;
	public		EasyFontTextMesh		_scrFntPause;
	
	public		EasyFontTextMesh[]		_scrFntAchievement;
	public		tk2dSlicedSprite[]	    _tk2dAchievements;

	public		Color					AColor;
}

public class SceneGamePause : Scene 
{
	// [{ :public members
	public	SceneGamePauseComponents	_components;
	/// <summary>
	/// Static, so reloadAchievementLvl can refresh it without an instance; it indexes
	/// _achievements.packs.
	/// </summary>
	public static int				  _iAchievementLevel;
	// }]
	
	/*=====================================*/
	// [{ initialization
	public override void	Init( AppController _controller )
	{		
		base.Init(_controller);
		
		initVars();
		
		initComponents();
		initScripts();
	}
	// }]
	
	// [{ private methods
	// [{ initialization
	private void	initVars()
	{
		SetReverseAnimation( false );
		reloadAchievementLvl();
	}

	
	public static void reloadAchievementLvl()
	{
	 _iAchievementLevel	= Data.LoadAchievementLevel();
	}
	
	private void	initComponents()
	{
	}
	
	private void	initScripts()
	{
		_components._scrBtnGroup	.Init();
		_components._scrBtnHome		.Init();
		_components._scrBtnMusic	.Init();
		_components._scrBtnPlay		.Init();
		_components._scrTablesGroup	.Init();
		
		RegisterAnimationElement( _components._scrBtnGroup		);
		RegisterAnimationElement( _components._scrTablesGroup	);
		
		AutoSetShowElementsDelay();
		AutoSetHideElementsDelay( IsReverse() );
	}
	
	private	void	SetTexts()
	{
		// Both values come from saved Data. The distance is the stored value, which SceneGame
		// replaces only when a run beats it.
		_components._scrFntDistance		.Text		= 	Data.LoadDistance().ToString() + " M";
		_components._scrFntEarnedCoins	.Text		= 	Data.LoadCoins().ToString();													
		_components._scrFntPause		.Size		= 	_appController.GetConfigTexts().getTextHeight( TextConfig._TEXT_PAUSE );
		_components._scrFntPause		.Text   	= 	_appController.GetConfigTexts().getString	 ( TextConfig._TEXT_PAUSE );
	}

	// }]
	
	// [{ overrides
	
	public override void	ShowWithDelay	( float _fDelay	)
	{
		SetTexts();
		SetAchievements();
		_components._scrBtnMusic.ChangeButtonMusicSprite(_appController.GetMusicController().IsEnableMusic());
		base.ShowWithDelay( _fDelay );
	}

	private void		 SetAchievements()
	{
		
		// Fills one label and sprite per type in the pack, so _scrFntAchievement and
		// _tk2dAchievements must have at least that many entries.
		for (int iDx = 0; iDx < _appController.GetConfigGame()._achievements.packs[_iAchievementLevel].type.Length; iDx++)
		{
			AchievementType eType = _appController.GetConfigGame()._achievements.packs[_iAchievementLevel].type[iDx];
			
			// The text id is the achievement type's value plus 36.
			string s = _appController.GetConfigTexts().getString	( (int)eType + 36	);
			Debug.Log( "etype" + eType + "AchievName: " + s );
			
			// A '#' marks where the target value goes: "run # m" with value 500 becomes "run 500
			// m". Only the pieces around the first '#' are kept.
			if( s.Split('#').Length > 1 )
			{
				string[] vTmp			= s.Split('#');
				s						= vTmp[0] + _appController.GetConfigGame()._achievements.packs[_iAchievementLevel].value[iDx] + vTmp[1];
			}

			_components._scrFntAchievement[iDx].Size	 = _appController.GetConfigTexts().getTextHeight((int)eType + 36);
			_components._scrFntAchievement[iDx].Text = 	s.ToLower();
										
			// An entry counts as done when the achievement is unlocked or gone.
			SetSprite(iDx, Data.IsAchievementUnlock((int)eType) || Data.IsAchievementGone((int)eType));
		}	
	}
	
	private		void		SetSprite( int iDx, bool Unlocked )
	{
		// Done entries get the special table sprite and AColor for both font gradients.
		if ( Unlocked )
		{
			_components._tk2dAchievements[iDx].SetSprite			("img_table_special"	);
			_components._scrFntAchievement[iDx].FontColorTop		= _components.AColor;
			_components._scrFntAchievement[iDx].FontColorBottom	= _components.AColor;
			return;
		}
		_components._tk2dAchievements[iDx].SetSprite		("img_table_info");
		return;
	}
	
	
	public 	override void		Show()
	{
		SetTexts();
		SetAchievements();
		Activate();
		base.Show();

		ShowAllElements();
	}
	
	public 	override void		Hide()
	{
		HideAllElements();
		base.Hide();
	}




	
	// }]
}
