using UnityEngine;

/// <summary>
/// _goSprite must be assigned before Create, because its tk2dSprite and MeshRenderer are cached
/// from it.
/// </summary>
[System.Serializable]
public class ComponentComponents {
    public GameObject _goSprite;
    public string _sSpriteName = string.Empty;
}

/// <summary>
/// Базовый класс элемента
/// </summary>
public class EditorComponent : MonoBehaviour {
	
    public eType _eType;

    public ComponentComponents _components;
    /// <summary>
    /// Прогресс  активности объекта
    /// </summary>
    private bool        _bIamActive     = false;
    private int         _iType          = 0;
    private GameEditor  _scrEditor      = null;
    private tk2dSprite  _tk2dSpr        = null;
    private BoxCollider _collider       = null;
    private MeshRenderer _meshRenderer  = null;
    /// <summary>
    /// Создание и инициализация
    /// </summary>
    /// <param name="_editor"></param>
	public virtual void Create(GameEditor _editor) {
        // Create marks the element active, so the first Select hides it.
        _scrEditor = _editor;
        _bIamActive = true;

        // This must run before any sprite, colour, collider or renderer call, because those use
        // the cached references, which stay null until then.
        initComponents();
	}

    void initComponents() {
        // The collider comes from this object, but the sprite and renderer come from the _goSprite
        // object.
        _collider       = GetComponent<BoxCollider>();
        _tk2dSpr        = _components._goSprite.GetComponent<tk2dSprite>();
        _meshRenderer   = _components._goSprite.GetComponent<MeshRenderer>();
    }

    /// <summary>
    /// Flips the state: an active element is hidden and an inactive one is shown with the given
    /// type. _bOffRenderer is always passed as false.
    /// </summary>
    public void Select(eType _etype, int _itype) {
        if (_bIamActive) {
            Hide(false);
        } else {
            Show(_itype, false);
        }
    }

    /// <summary>
    /// Состояние
    /// </summary>
    public virtual bool Show(int _itype, bool _bOffRenderer = false) {
        // The base version only records the state and always returns true. It does not touch the
        // renderer, whatever _bOffRenderer is.
        _bIamActive = true;
        return true;
    }

    /// <summary>
    /// Состояние
    /// </summary>
    public virtual void Hide(bool _bOffRenderer = false) {
        _bIamActive = false;
    }

    public void SetPosition(Vector3 _v3NewPosition) {
        transform.position = _v3NewPosition;
    }

    /// <summary>
    /// Смена спрайпта тайла
    /// </summary>
    /// <param name="_sName"></param>
    public void SetSpriteByName(string _sName) {
        _tk2dSpr.SetSprite(_sName);
    }

    /// <summary>
    /// Смена спрайпта тайла
    /// </summary>
    /// <param name="_iID"></param>
    public void SetSpriteById(int _iID) {
        _tk2dSpr.SetSprite(_iID);
    }

    public void SetColor(Color _cNewColor) {
        _tk2dSpr.color = _cNewColor;
    }

    public BoxCollider GetCollider () {
        return _collider;
    }

    /// <summary>
    /// включение колланйдера
    /// </summary>
    public void SetEnableCollider() {
        // The write is skipped when the collider already has the requested state. SetCollider
        // writes unconditionally.
        if (GetCollider().enabled == true)
            return;
        GetCollider().enabled = true;
    }


    /// <summary>
    /// выключение колланйдера
    /// </summary>
    public void SetDisableCollider() {
        if (GetCollider().enabled == false)
            return;
        GetCollider().enabled = false;
    }

    /// <summary>
    /// выключение/включение колладйдера
    /// </summary>
    /// <param name="_bEnable"></param>
    public void SetCollider (bool _bEnable) {
        GetCollider().enabled = _bEnable;
    }

    /// <summary>
    /// включение офф/он рендерер
    /// </summary>
    public void SetEnableRenderer() {
        // The write is skipped when the renderer already has the requested state. SetRenderer
        // writes unconditionally.
        if (GetRenderer().enabled == true)
            return;
        GetRenderer().enabled = true;
    }


    /// <summary>
    /// выключение офф/он рендерер
    /// </summary>
    public void SetDisableRenderer() {
        if (GetRenderer().enabled == false)
            return;
        GetRenderer().enabled = false;
    }

    /// <summary>
    /// выключение офф/он рендерер
    /// </summary>
    /// <param name="_bEnable"></param>
    public void SetRenderer(bool _bEnable) {
        GetRenderer().enabled = _bEnable;
    }

    /// <summary>
    /// Выдает параметры отображения элемента
    /// </summary>
    /// <returns></returns>
    public MeshRenderer GetRenderer() {
        return _meshRenderer;
    }

    /// <summary>
    /// выдает редактор, к которому относится элемент
    /// </summary>
    /// <returns></returns>
    public GameEditor GetEditor() {
        return _scrEditor;
    }

    /// <summary>
    /// Получаем имя элемента
    /// </summary>
    /// <returns></returns>
    public string GetObjectName() {
        // This returns the GameObject's name, not the sprite name held in _components.
        return name;
    }

    /// <summary>
    /// выдает имя спрайпта
    /// </summary>
    public string GetSpriteName() {
        return _components._sSpriteName;
    }

    /// <summary>
    /// выдает id type элемента
    /// </summary>
    public int GetElementType() { 
        return _iType;
    }

}
