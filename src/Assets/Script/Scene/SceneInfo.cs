/*
 * Instructions screen with a back button and a window. It resolves their components from
 * GameObjects, registers both for show and hide animations, and fills the title and touch-control
 * texts from the text config.
 */
using UnityEngine;

[System.Serializable]
public class ScneInfoComponents
{
	public	GameObject	_goBtnBack;
	public	GameObject	_goUnvWindow;
	public	GameObject	_goFntTitle;
	public	GameObject	_goFntInst;
}

public class SceneInfo : Scene 
{
	// [{ :public members
	public	ScneInfoComponents	_components;
	// }]
	
	// [{ private members
	private	ButtonFuncion			_scrBtnBack;
	private	UniversalAVComponents	_scrUnvTables;
	private	EasyFontTextMesh		_scrFntTitle;
	private	EasyFontTextMesh		_scrFntInst;
	// }]
	
	/*=====================================*/
	// [{ initialization
	public override void	Init( AppController _controller )
	{		
		base.Init(_controller);
		
		initVars();
		initComponents();
		initScripts();
		
		// Texts are filled once at Init, not on each show.
		SetTexts();
	}
	// }]
	
	// [{ private methods
	// [{ initialization
	private void	initVars()
	{
		SetReverseAnimation( false );
	}
	
	private void	initComponents()
	{
		// Each GameObject in _components must carry the component requested here.
		_scrBtnBack		= _components._goBtnBack		.GetComponent<ButtonFuncion>			();
		_scrUnvTables	= _components._goUnvWindow		.GetComponent<UniversalAVComponents>	();
		
		_scrFntInst		= _components._goFntInst		.GetComponent<EasyFontTextMesh>			();
		_scrFntTitle	= _components._goFntTitle		.GetComponent<EasyFontTextMesh>			();
	}
	
	private void	initScripts()
	{
		_scrBtnBack		.Init();
		_scrUnvTables	.Init();
		
		RegisterAnimationElement( _scrBtnBack		);
		RegisterAnimationElement( _scrUnvTables		);
		
		AutoSetShowElementsDelay();
		AutoSetHideElementsDelay( IsReverse() );
	}

	private	void	SetTexts()
	{
		_scrFntTitle.Size		= 	_appController.GetConfigTexts().getTextHeight	( TextConfig._TEXT_INSTRUCTIONS );
		_scrFntTitle.Text		= 	_appController.GetConfigTexts().getString		( TextConfig._TEXT_INSTRUCTIONS );
		_scrFntInst	.Size		= 	_appController.GetConfigTexts().getTextHeight	( TextConfig._TEXT_CONTROLS_TOUCH );
		_scrFntInst	.Text		= 	_appController.GetConfigTexts().getString		( TextConfig._TEXT_CONTROLS_TOUCH );
	}

	public override void	ShowWithDelay	( float _fDelay )
	{
		base.ShowWithDelay( _fDelay );
	}
	
	public 	override void		Show()
	{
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
