using UnityEngine;

/// <summary>
/// Класс для обработки настроек игровых данных пользователя
/// </summary>
public class ProtectedConfigData : ScriptableObject {
	// Условный переход (включение/отключение, да/нет) и.т.к.
	// Статус элемента - заблокирует | открыт
	public int _iDisable;
	/// <summary>
	/// These values live in the asset, not in a scene, so every object referencing it shares them;
	/// fields left unset stay 0.
	/// </summary>
	public int _iEnable;
	public int _iLocked;
	public int _iUnlocked;
	
	// Имя ключа музыки
	public string _sMusicSettings;
	// Имя ключа звуков
	public string _sSoundsSettings;
	// Имя ключа для обычных уровней
	public string _sLevel;
	// Имя ключа для даджойбных уровней
	public string _sCustomLevel;
	// Имя ключа заработанных звезд для обычных уровней
	public string _sLevelEarnedStars;
	// Имя ключа очков для обычных уровней
	public string _sLevelScore;
	// Имя ключа заработанных звезд уровней
	public string _sCustomLevelEarnedStars;
	// Имя ключа заработанных очков 
	public string _sCustomLeveScore;
}
