/*
 * Manages one coin sequence. Init stores the scene and character and runs Starts, which snapshots
 * every coin's transform and sets its collider. ShowCoins later restores those snapshots and
 * reactivates the coins, so Starts must run before it. Letter pickups among the coins show the
 * scene's next letter, refreshed every other frame, and are hidden when no letter is due.
 */
using UnityEngine;
using System;



	
	[System.Serializable]
	public class SequenceSettings 
	{
		
		public Transform PosEnd;
		
		public Transform PosCenter;
		
		public Transform PosStart;
		
		public SequenceDiff Difficulty;
		
		public GameObject[] Coins;
	}

	
	public class Sequence : MonoBehaviour
	{
		
		
		#region Variables

		private Vector3[] boostersPosition;

		[SerializeField]
		private SequenceSettings Settings;

		private ChacracterController Character;

		private SceneGame game;

		private TransformData [] clones ;
		#endregion
		
		#region API
		
		public void Init( SceneGame ScnGame , ChacracterController character)
		{
			game = ScnGame;
			Character = character;
			Starts();
		}
		
		public void Starts()
		{
			clones = new TransformData[Settings.Coins.Length];
			for (int i =0;i < Settings.Coins.Length; i++)
			{
				
				// Exact float comparison: only a y of exactly -0.63 is lowered to -0.7, and this
				// happens before the snapshot, so the lowered value is what ShowCoins restores.
				if ( Settings.Coins[i].transform.position.y == -0.63f )
				{
					Settings.Coins[i].transform.position = new Vector3(Settings.Coins[i].transform.position.x , - 0.7f , Settings.Coins[i].transform.position.z);
				}
				// Coins whose name starts with Booster_Coin need a Magnetized component, which is
				// given the character.
				if ( Settings.Coins[i].name.StartsWith("Booster_Coin")  )
				{
					Magnetized _magnet = Settings.Coins[i].GetComponent<Magnetized>();
					_magnet.Init(Character);
				}
				clones[i] =  TransformUtils.Clone(Settings.Coins[i].transform) ;
				
				// Every coin needs a BoxCollider2D, and all of them get the same offset and size.
				BoxCollider2D col = Settings.Coins[i].GetComponent<BoxCollider2D>();
				col.offset = new Vector2(0.0f, -0.35828f);
				col.size = new Vector2(1.2f ,2.48f);
			}
		}
		
		public void ShowCoins()
		{
			for (int i =0;i < Settings.Coins.Length; i++)
			{
				// World position is set first and localPosition after it, so the local value
				// relative to the current parent is what remains.
				Settings.Coins[i].transform.position = clones[i].position;//Vector3 (out).
				Settings.Coins[i].transform.rotation = clones[i].rotation;//Quaternion (out).
				Settings.Coins[i].transform.localPosition = clones[i].localPosition;//Vector3 (out).
				Settings.Coins[i].transform.localScale = clones[i].localScale;//Vector3 (out).
				Settings.Coins[i].transform.localRotation = clones[i].localRotation;//Quaternion (out).
				Settings.Coins[i].SetActive(true);
			}
			SetLetter();
		}

		void Update()
		{
			// Runs only on even frame counts, which halves how often the letters are refreshed.
			if ( Time.frameCount % 2 == 0)
			{
				SetLetter();
			}
		}
		public void SetLetter()
		{
			if ( false == game.EnableNextLetter() )
			{
				for(int i=0;i<Settings.Coins.Length;i++)
				{
					if ( Settings.Coins[i].name.StartsWith("Booster_B_Character"))
					{
						Settings.Coins[i].SetActive(false);
					}
				}
				return;
			}
			
			for(int i=0;i<Settings.Coins.Length;i++)
			{
				if ( Settings.Coins[i].name.StartsWith("Booster_B_Character"))
				{
					// Letter objects need two text children at indexes 0 and 1, and both get the
					// same letter.
					EasyFontTextMesh _text1 = Settings.Coins[i].transform.GetChild(0).GetComponent<EasyFontTextMesh>();
					EasyFontTextMesh _text2 = Settings.Coins[i].transform.GetChild(1).GetComponent<EasyFontTextMesh>();
					_text1.Text = _text2.Text = game.GetNextLetter();
					// An empty or single-space letter hides the object, although its text has
					// already been set.
					if(game.GetNextLetter().Equals(string.Empty) || game.GetNextLetter().Equals(" "))
					{
						Settings.Coins[i].SetActive(false);
					}
				}
			}
		}

		
		
		public SequenceSettings GetSettings()
		{
			return Settings;
		}
		
		
		
		#endregion
	}





/// <summary>
/// An extension method that captures a transform's values. Vector3 and Quaternion are structs, so
/// later changes to the transform leave the snapshot unchanged, while parent stays a reference.
/// </summary>
public static class TransformUtils{
	public static TransformData Clone(this Transform transform)
	{
		return new TransformData()
		{
			position = transform.position,//Vector3 (in).
			localPosition = transform.localPosition,//Vector3 (in).
			rotation = transform.rotation,//Quaternion (in).
			localRotation = transform.localRotation,//Quaternion (in).
			localScale = transform.localScale,//Vector3 (in).
			parent = transform.parent//Parent (in, optional).
		};
	}
}
