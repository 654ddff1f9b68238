/*
 * Tracks daily progress through two letter messages, D-A-S-H and then M-A-S-T-E-R, showing one
 * collected letter at a time. Init must run first: it prepares the display script, then InitDate
 * loads the saved message and letter indexes through Data and resets or disables them by the
 * number of calendar days since the last run. Show reveals the current letter, saves the advanced
 * index and moves on when a message is complete. GetLetter tells other scripts which letter comes
 * next.
 */
using UnityEngine;
using System.Collections;

public class MessageController : MonoBehaviour 
{
	[SerializeField]
	private MessageComponents _components;
	string[] messages ={"D-A-S-H","M-A-S-T-E-R"};
	bool bEnable;
	bool bResetAchievementDashInRow;
	bool bResetAchievementMasterInRow;
	int iActualMessage;
	int iActualLetter;
	int iDay;
	int iMonth;
	int iYear;
	string[] sActualMessage;
	[SerializeField]
	private SceneGame _sceneGame;
	public void Init()
	{

		_components.scrMessage.Init();
		_components.scrMessage.SetAutoDelay();
		// iActualMessage is still 0 on a first call, so this fills sActualMessage before InitDate
		// overwrites the index from saved data; the call below refreshes it for the loaded index
		// when that index is in range.
		sActualMessage = GetStringArray(messages[ iActualMessage ]);
		InitDate();
		if (iActualMessage < messages.Length)
		{
			sActualMessage = GetStringArray(messages[ iActualMessage ]);
		}
	}
	public void InitDate()
	{
		System.DateTime _dtActual = System.DateTime.UtcNow;
		System.DateTime _dtLast;

		string _strDate = Data.GetDate();
		if ( _strDate.Equals(string.Empty) )
		{
			_dtLast = _dtActual;
			Data.SaveDate( _dtLast.ToString() );
		}
		else
		{
			// If parsing fails, TryParse leaves _dtLast at DateTime.MinValue, so the day
			// difference becomes large and the full reset branch runs.
			System.DateTime.TryParse( _strDate , out _dtLast );
			Data.SaveDate( _dtActual.ToString() );
		}

		// Only calendar dates are compared, so 23:50 on one day and 00:10 on the next give a
		// difference of 1.
		int _iDifference = (_dtActual.Date - _dtLast.Date).Days;

		iActualMessage = Data.LoadMessage();
		iActualLetter = Data.LoadLetter();
		if ( _iDifference == 0)
		{
			if (iActualMessage > 1)
			{
				bEnable = false;
			}
			else if (  iActualLetter > messages[1].ToCharArray().Length -1 )
			{
				bEnable = false;
			}
			else
			{
				bEnable = true;
			}
		}
		else if (_iDifference == 1)
		{
			iActualMessage = 0;
			iActualLetter = 0;
			bEnable = true;
			
			Data.SaveMessage( iActualMessage );
			Data.SaveLetter( iActualLetter );
			bEnable = true;
		}
		else
		{
			// A gap of two or more days, or a negative one, also flags both in-a-row achievements
			// for reset.
			bResetAchievementDashInRow = true;
			bResetAchievementMasterInRow = true;
			iActualMessage = 0;
			iActualLetter = 0;
			bEnable = true;
			
			Data.SaveMessage( iActualMessage );
			Data.SaveLetter( iActualLetter );
		}

		// Re-enables the letter objects already collected for the current message, from index 0 to
		// iActualLetter - 1.
		for (int i = 0;i < iActualLetter; i++)
		{
			if (iActualMessage ==0)
			{
				_components.goDashMessage[i].SetActive(true);
			}
			else if (iActualMessage ==1)
			{
				_components.goMasterMessage[i].SetActive(true);
			}

		}

		//message achievement
		if ( Data.LoadAchievementLevel() < 1 )
		{
			bEnable = false;
		}

	}
	public void Show()
	{
		if ( bEnable == true)
		{
			_components.scrMessage.Show();
		}
		else
		{
			return;
		}
		if (iActualMessage == 0)
		{
			_components.goDash.SetActive( true );
			_components.goMaster.SetActive(false);
			_components.goDashOn.SetActive( true );
			_components.goDashMessage[ iActualLetter ].SetActive(true);
			StartCoroutine(HideAfter());
              
		}
		else if (iActualMessage == 1)
		{

			_components.goMaster.SetActive( true );
			_components.goDash.SetActive(false);
			_components.goMasterOn.SetActive( true );
            _components.goMasterMessage[ iActualLetter ].SetActive(true);
			StartCoroutine(HideAfter());
		
		}

		iActualLetter += 1;
		Data.SaveLetter( iActualLetter );
		// With D-A-S-H, the index reaches 4 after the fourth letter, so the glow shows, the letter
		// resets to 0 and the message advances to M-A-S-T-E-R; after that message the index
		// reaches 2 and showing stops.
		if (iActualLetter >=sActualMessage.Length)
		{
			if ( iActualMessage == 0)
			{
				_components.goDashGlow.SetActive(true);
			}
			else 
			{
				_components.goMasterGlow.SetActive(true);
			}
			iActualLetter = 0;
			Data.SaveLetter( iActualLetter );
			iActualMessage += 1;
			Data.SaveMessage( iActualMessage );
			if (iActualMessage >= messages.Length)
			{
				bEnable = false;
			}
			else
			{
				sActualMessage = GetStringArray(messages[ iActualMessage ]);
			}


		}

	}
	IEnumerator HideAfter()
	{
		// Keeps the letter visible for 1.5 seconds of scaled time before hiding the display.
		yield return new WaitForSeconds(1.5f);
		Hide();
	}
	public void Hide()
	{
		_components.scrMessage.Hide();
	}
	public void ForceHide()
	{
	
	}
	public string[] GetStringArray(string sMessage)
	{
		return sMessage.Split( new char[1]{'-'} );
	}
	public string GetLetter()
	{
		// Returns an empty string once every letter of the current message has been used.
		if ( iActualLetter >= sActualMessage.Length )
		{
			return string.Empty;
		}
		return sActualMessage[ iActualLetter ];
	}
	public bool ResetAchievementDashInRow()
	{
		return bResetAchievementDashInRow;
	}
	public bool ResetAchievementMasterInRow()
	{
		return bResetAchievementMasterInRow;
	}
	public bool IsEnable()
	{
		return bEnable;
	}
}
