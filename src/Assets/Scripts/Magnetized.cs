using UnityEngine;

/// <summary>
/// Pulls this object toward the character while the character's magnet is on and within range.
/// Until Init supplies the character, Update does nothing.
/// </summary>
public class Magnetized : MonoBehaviour {

    private ChacracterController _scrMainCharacter;

    private bool    _bEnable            = false;
    private bool    _bStartAnimation    = false;
    private float   _fDistance;

    private float   _fStartTime;
    private float   _fJourneyLength;
    private Vector3 _v3StartPosition;
    private Vector3 _v3EndPosition;
    private Vector3 _v3DefaultPos;

    private Animation _animation;

    private float   _fDefaultDistance  = 10.0f;
    private float   _fSpeed             = 0.35f;
    
    void Start() {
        // Spawn position, used by the trigger handlers to put the object back.
        _v3DefaultPos = this.transform.position;
        _animation = GetComponent<Animation>();
    }

    public void Init(ChacracterController _scrCharacter ) {
        _scrMainCharacter = _scrCharacter;
    }

    public void Activate() {
        // Restarts the clock that updateMagnetized measures covered distance from.
        _fStartTime = Time.time;
        _bEnable = true;
        _bStartAnimation = true;
    }

    void Deactivate() {
        this.gameObject.SetActive(false);
    }

    /// <summary>
    /// Проверка дистанции до цели по определенному порогу
    /// после прохождения порога начинается движение
    /// </summary>
    /// <returns></returns>
    bool CheckDistance() {
        // The target uses this object's own z, so only the x/y gap counts.
        _fDistance = Mathf.Sqrt((GetTargetPos() - this.transform.position).sqrMagnitude);
        // A fixed threshold, separate from the magnet-power radius used by
        // checkActivationDistance.
        if (_fDistance <= _fDefaultDistance) {
            return true;
        }

        return false;
    }
    
    /// <summary>
    /// для ожидания активации - магнитный метод
    /// </summary>
    void Update() {
        if (_scrMainCharacter == null)
            return;

        // проверяем активирован ли коллектор - если нет то мы далее не идем
        if (!_scrMainCharacter.IsMagnetEnable()) {
            return;
        }

        if (!CheckDistance()) {
            return;
        }

        // Activates only on the first frame in range, so the start time is not reset every frame.
        if (!_bStartAnimation) {
            Activate();
        }

        updateMagnetized();        
    }


    /// <summary>
    /// Позиция героя на глубине данного объекта
    /// </summary>
    /// <returns></returns>
    public Vector3 GetTargetPos() {
        return new Vector3(_scrMainCharacter.transform.position.x, _scrMainCharacter.transform.position.y, this.transform.position.z);
    }

    /// <summary>
    /// возвращает true если детектим что герой близко от монетки и запускаем с этого момента движение
    /// </summary>
    /// <returns></returns>
    bool IsActiveMagnetChecker() {
        // если это движение уже было запущенно , то ничего не делаем
        if (_bEnable)
            return false;
        // этот объект является монеткой - и работает только если герой имеет возможность коллекнуть
        if (!_scrMainCharacter.IsMagnetEnable())
            return false;
        // проверка активации
        if (!checkActivationDistance())
            return false;
        // активация
        Activate();

        return true;
    }

    void updateMagnetized() {
        if (!_bEnable) {
            return;
        }

        _fJourneyLength = Vector3.Distance(this.transform.position, GetTargetPos());
        // Covered distance grows at _fSpeed per second and is capped at 0.35. For example, it is
        // 0.175 after 0.5 s and stays 0.35 from 1 s on.
        float _fDistCovered = (Time.time - _fStartTime) * _fSpeed;
        float _fMax = 0.35f;
        if (_fDistCovered > _fMax) {
            _fDistCovered = _fMax;
        }

        // Fraction of the current gap to move this frame, capped at 0.25. For example, 0.35 over a
        // gap of 0.7 gives 0.5, which is clamped to 0.25. The lerp starts from the current
        // position each frame, so the steps shrink as the object nears the target.
        float _fFracJourney = _fDistCovered / _fJourneyLength;
        Debug.Log("_fDistCovered" + _fDistCovered + "_fFracJourney" + _fFracJourney);
        if (_fFracJourney > 0.25f) {
            _fFracJourney = 0.25f;
        }

        this.transform.position = Vector3.Lerp(this.transform.position, GetTargetPos(), _fFracJourney);

        if (_fFracJourney >= 1.0f) {
            _bEnable            = false;
            _bStartAnimation    = false;
            this.transform.position = _v3DefaultPos;
        }
    }

    /// <summary>
    /// должна быть активирована тогда когда герой в радиусе активации
    /// </summary>
    /// <returns></returns>
    private bool checkActivationDistance() {
        // расстояние от героя до данного обьекта
        _fDistance = Mathf.Sqrt((GetTargetPos() - this.transform.position).sqrMagnitude);
        // Radius comes from the character's magnet power, not from _fDefaultDistance.
        if (_scrMainCharacter.GetMagnetPower() >= _fDistance)
            return true;
        return false;
    }

    private void startAnimation() {
        _animation.Play();
    }


    /// <summary>
    /// Collection by collision happens only while the magnet is off.
    /// </summary>
    private void OnCollisionEnter(Collision collision) {
        // если мы можем обрабатывать коллизию
        if (!_scrMainCharacter.IsMagnetEnable()) {
            // Matches on the exact object name, so a renamed character is not recognised.
            if (collision.gameObject.name.Equals("Character")) {
            _scrMainCharacter.IncCoins();
            // старт аниммации при прилличии монеты
            startAnimation();
            // дективируем обьект.
            Deactivate();
            }
        }
    }

    /// <summary>
    /// Any trigger contact with "Character" hides the object and returns it to its spawn position.
    /// </summary>
    void OnTriggerEnter2D(Collider2D other) {
        // ресетим обьект если он попал в коллизию с мейн-героем
        if (other.gameObject.name.Equals("Character")) {
            this.gameObject.SetActive(false);
            this.transform.position = _v3DefaultPos;
        }
    }
    void OnTriggerStay2D(Collider2D other) {
        // ресетим обьект если он попал в коллизию с мейн-героем
        if (other.gameObject.name.Equals("Character")) {
            this.gameObject.SetActive(false);
            this.transform.position = _v3DefaultPos;
        }

    }

    void OnTriggerExit2D(Collider2D other) {
        // ресетим обьект если он попал в коллизию с мейн-героем
        if (other.gameObject.name.Equals("Character")) {
            this.gameObject.SetActive(false);
            this.transform.position = _v3DefaultPos;
        }

    }

}
