/*
 * Game-over scene that only passes Init, Show, ShowWithDelay and Hide through to the Scene base
 * class, with no components or texts of its own.
 */
using UnityEngine;

[System.Serializable]
public class SceneGameOverComponents
{
}

public class SceneGameOver : Scene 
{
	// [{ :public members
	public	SceneGameOverComponents	_components;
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
	}
	
	private void	initComponents()
	{
	}
	
	private void	initScripts()
	{
	}
	// }]
	
	public override void	ShowWithDelay	( float _fDelay )
	{
		base.ShowWithDelay( _fDelay );
	}
	
	/// <summary>
	/// Activate runs first, then base.Show and ShowAllElements; Hide reverses the order.
	/// </summary>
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
}
