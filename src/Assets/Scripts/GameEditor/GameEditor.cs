using UnityEngine;

[System.Serializable]
public class EditorComponents {
	
}

/// <summary>
/// Основной класс отвечающей за редактор
/// </summary>
public class GameEditor : MonoBehaviour {

    public EditorComponents _components;
    public eObjectInputState _eInputState;

    private bool _bControlsTouch           = false;
    private AppConfig _configApp;
    private LevelConfig _configLevel;
    private GameConfig _configGame;

	/// <summary>
	/// Init must be called by the owner before ExportLevelJSON, because it fills the configs that
	/// export reads.
	/// </summary>
	public void Init () {
        // начальные параметры
        initVars();
        // включение механизма разделения мобиля от пк
        initInputType();
        // настройка панели редактора
        createDefaultEditorLayout();
	}

    void Update() {
        updateControls();
    }

    /// <summary>
    /// Инициализация переменных запуска
    /// </summary>
    void initVars() {
        // This needs a ConfigManager in the scene. If there is none, FindObjectOfType returns null
        // and the field access throws.
        _configApp = FindObjectOfType<ConfigManager>()._confApp;
        _configGame = FindObjectOfType<ConfigManager>()._confGame;
    }

    /// <summary>
    /// Настройка методов работы клиента
    /// </summary>
    void initInputType() {
        // проверка в какой системе мы запустили приложение
        _bControlsTouch = (Application.platform == RuntimePlatform.WindowsPlayer ||
                     Application.platform == RuntimePlatform.WindowsEditor ||
                     Application.platform == RuntimePlatform.WindowsWebPlayer ||
                     Application.platform == RuntimePlatform.OSXEditor ||
                     Application.platform == RuntimePlatform.OSXPlayer ||
                     Application.platform == RuntimePlatform.OSXWebPlayer ||
                     Application.platform == RuntimePlatform.LinuxPlayer ||
                     Application.platform == RuntimePlatform.WebGLPlayer);
        // The list above names desktop and web platforms, so after negation touch mode is on for
        // every other platform.
        _bControlsTouch = !_bControlsTouch;
    }

    /// <summary>
    /// Обновление шагов по событиям контролов
    /// </summary>
    void updateControls() {
        // The keyboard is polled every frame. In touch mode the mouse is only a fallback when
        // updateTouch returns false, which it always does as written, so the mouse is polled there
        // too.
        updateKeyboard();
        if (_bControlsTouch) {
            if (!updateTouch()) {
                updateMouse();
            }
        } else {
            updateMouse();
        }
    }

    /// <summary>
    /// Обработка тач-пада
    /// </summary>
    /// <returns></returns>
    bool updateTouch() {
        foreach (Touch _touch in Input.touches) {
        }
        return false;
    }

    bool updateMouse() {
            // "Fire1" must exist in the Input Manager. GetButtonDown is true only on the frame of
            // the press.
            if (Input.GetButtonDown("Fire1")) {
                return true;
            }

        return false;
    }

    void updateKeyboard() {
            
    }

    /// <summary>
    /// Обработка пути
    /// </summary>
    /// <param name="_v3InputPos"></param>
    void ProcessInput(Vector3 _v3InputPos) {
        
    }

    /// <summary>
    /// Инициализация и настройка компонентов для панели
    /// </summary>
    void createDefaultEditorLayout() {
        
    }

    /// <summary>
    /// Удаление данных
    /// </summary>
    public void Free() {
        
    }

    /// <summary>
    /// Выставление состояния
    /// </summary>
    /// <param name="_newState"></param>
    public void SetInput(eObjectInputState _newState) {
        _eInputState = _newState;
        
    }

    /// <summary>
    /// конвертация в форомат уровня
    /// </summary>
    /// <param name="_sLevelName"></param>
    /// <returns></returns>
    public string ExportLevelJSON(string _sLevelName) {
        string _sJSONText = string.Empty;
        // An empty name becomes "level" plus Time.time, for example "level12.5". A null name
        // throws at Equals.
        if (_sLevelName.Equals(string.Empty)) {
            _sLevelName = "level" + Time.time;
        }

        // создаем json кусок
        SimpleJSON.JSONClass _JSONWorld = new SimpleJSON.JSONClass();
        _JSONWorld["_sLevelName"] = _sLevelName;

        _sJSONText = _JSONWorld.ToString();
        // The result is encrypted with the app's security values and the game's start value, so
        // the returned string is not readable JSON. Reading it back needs the same four values.
        return Data.Encrypt(_sJSONText, _configApp._sSecurity, _configApp._sSecurityVector, _configApp._iSecurity, _configGame._iStartValue);
    }
}
