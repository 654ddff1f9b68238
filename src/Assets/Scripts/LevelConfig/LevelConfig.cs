using UnityEngine;

/// <summary>
/// Класс настройки мира игры
/// </summary>
public class LevelConfig : MonoBehaviour {
	// Позиция мира по IDшникам спрайтов(в цифрах)
	public int[] _iWorld;
	// Список с наименованиями доступных спрайтов на уровне
	public int[] _iGameObj;
	// СПисок с наименованиями бонусных спрайтов на уровне
	public int[] _iGameObjBonus;
	// Указывает уровень находится в обучающем состоянии (1) или нет(0)
	public int[] _iTutorial;
	// Указывает обучающие тексты (подсказки) из конфигурационного файла на каждом шагу
	public int[] _iTutorialTextIdx;
	// Количество строк в игре
	public int _iTOTAL_ROWS;
	// Количество колонок в игре
	public int _iTOTAL_COLS;
	// Число с которого идут значения для ячеек поля
	public int _iStart_Number;
	// Верхняя планка уровня для генерации рандом чисел
	public int _iGenerator_Range;
	// Количество шагов для данного уровня
	public int _iMoves;
	// Количество секунд для данного уровня
	public int _iSeconds;
	// Прокачка минимального "очка" на уровне
	public int _iMinScore;
	// Прокачка среднего "очка" на уровне
	public int _iMidScore;
	// Прокачка максимального "очка" на уровне
	public int _iMaxScore;
	// Каждый уровень дает определенную долю очков к прокачке игрока
	public float _fExpPerLevel;
	// Каждый уровень обучения имеет "Задержку" которая дает игроку время на прочтение текста
	public float _fTimePerMove;
	// Буквенное отображения цифр доступно или нет
	public bool _bWordIsDefine;
	// Для данного уровня доступны все бонусные элементы или нет
	public bool _bGameObjIsDefine;
	// На данный уровень доступны опция "Заполнить поле" или нет
	public bool _bEnableFillField;
	// На данный уровень доступна опция "Вернуть ход" или нет
	public bool _bEnableBackStep;
	// На данный уровень доуступны бустеры или нет
	public bool _bEnableBoosters;
	// Отключает создания новых фишек на карте из вывода
	public bool _bDisableCreateNew;
	// Указывает на старт обучения активном в данный момент.
	// Внимание: Предварительно нужно указать уровень пройти обучение,
	// Эта переменная указывает на старт обучения.
	public bool _bTutorial;
	// Режим уровня. Бесконечность
	public bool _bModeInfinity;
	// Режим уровня. Набор очков
	public bool _bModeScore;
	// Режим уровня "На сколько БОльше...".
	// Воссоздается шаблон,
	// Когда нужно создать фишки больше шаблона, на сколько?
	// Это правило игнорирует начальное.
	public bool _bModeInception;
	// Режим уровня. У тебя есть ограниченное количество ходов.
	public bool _bModeMove;
	// Режим уровня. Осталось N-е количество времени.
	public bool _bModeTimeDown;
	// Режим уровня. На карте появляются включения, цель: убрать определенное количество включений
	public bool _bModeBlocks;
	// Режим уровня. На карте есть определенные цифры (включения). Цель: все цифры должны быть стерты
	public bool _bModeValue;
	// Режим уровня. Фишки нужно двигать на игровом поле к определенным объектам
	public bool _bModeResult;
	// Режим уровня. На игровом пола совершен несчастный случай. Цель: Вывести космонавта из заточения - куть.
	public bool _bModeRescue;
	// Режим уровня. Цель: Уничтожить стемов микроба которые находятся на игровом поле.
	public bool _bModeBattle;
	// Режим уровня. Игра уничтожь объект к которому летит космонавт
	public bool _bModeLocation;
	// Режим уровня. Необходимо соединить фишки с одним и тем же значением, цель: максимум очков.
	public bool _bModeTransformation;
	// Режим уровня. Собери определенное количество фишек
	public bool _bModeCollector;
	// Режим уровня. Разойди на ближайших соседей фишку с определнным значением, цель: максимум очков
	public bool _bModeLaboratory;
	// Режим уровня. Логическая задача
	public bool _bModePuzzle;
	// Режим уровня. Восприятие времени
	public bool _bModeTimePerception;
	// Позиция мира для мобильных устройств
	public Vector3 _v3ScalePortrait;
	// Позиция мира для мобильных устройств
	public Vector3 _v3ScaleLandscape;
	// Позиция мира для планшетов
	public Vector3 _v3CenterPortrait;
	// Позиция мира для планшетов
	public Vector3 _v3CenterLandscape;
	// Массив всех игровых элементов на уровне
	public int[,] _iLevelWorld;
	// Последний использованый игровой объект на уровне
	private int _iLastJewelType ;
	// Файл конфигурации
	private GameConfig _confGame;
	// Игровое поле без тени. Статика
	private GameObject _goGameWorldStatic;
	// Игровое поле с тенью. Статика
	private GameObject _goGameWorldStaticShadow;
	// Задний фон, игровые элементы
	private GameObject _goGameWorldJewelStatic;
	// Задний фон, преграды
	private GameObject _goGameWorldBlocksStatic;
	// Активный игровой объект уже в игровом поле
	public Vector3 _v3ActivateJewelPosition;
	// Отображает текущее соотношение координат для Пк/Таблета/Мобильного
	public Vector3 _v3ScaledVector;
	// Массив всех позиций игровых объектов на поле
	public Vector3[,] _v3AllGameObjectPosition;
	// Массив со всеми игровыми позициями, для статических объектов на поле
	public Vector3[,] _v3AllStaticObjectPosition;
	// Ассеты с картинками связанными с уровнем
	private tk2dSpriteCollectionData _tk2dSpriteCollection;
	// Компонент. Игровое поле со всеми его клетками
	private tk2dStaticSpriteBatcher _tk2dStaticBatcher;
	// Компонент. Игровое поле с тенью.
	private tk2dStaticSpriteBatcher _tk2dStaticBatcherShadow;
	// Компонент. Задний фон. Преграды
	private tk2dStaticSpriteBatcher _tk2dStaticBlocksBatcher;
	// Компонент. Задний фон. Игровые объекты
	private tk2dStaticSpriteBatcher _tk2dStaticJewelBatcher;

	//Флаг проверки создания уровня
	public bool _bLevelWasLoaded { get ; set; }

    /*************Методы LevelConfig.cs***************/

	/// <summary>
	/// Загрузка уровня с ассетов
	/// </summary>
	[SerializeField]
	public bool loadLevelFromAssetData(LevelConfigData _scrLevelData, GameConfig _scrConfGame) {
		// Файл передан - продолжаем
		if(_scrLevelData != null) {
			// The level data is checked first. On null, _bLevelWasLoaded becomes false and every
			// other field keeps its previous value.
			_bLevelWasLoaded = true;
		}
		
		else {
			_bLevelWasLoaded = false;

			// Returning here leaves _confGame and all level fields untouched.
			return _bLevelWasLoaded;
		}

		// Файл передан - продолжаем
		if(_scrConfGame != null) {
			// _bLevelWasLoaded was already set to true above, and this check can still reset it to
			// false.
			_bLevelWasLoaded = true;
		}
		
		else {
			_bLevelWasLoaded = false;

			// If the game config is missing, return before createScaledVector, which reads
			// _confGame.
			return _bLevelWasLoaded;
		}

		// Файл конфигурации
		_confGame = _scrConfGame;

		// Количество колонок и строк
		_iTOTAL_ROWS 							= _scrLevelData.row;
		// Rows and columns must be set before createScaledVector runs at the end, because
		// getWorldScale divides by them.
		_iTOTAL_COLS 							= _scrLevelData.col;
		// Стартовое значение с которого будет создаваться мир
		_iStart_Number							= _scrLevelData._iStart_Number;
		// Верхняя планка уровня
		_iGenerator_Range						= _scrLevelData._iGenerator_Range;
		// Настройки очков
		_iMoves									= _scrLevelData.move;
		_iSeconds								= _scrLevelData.seconds;
		_iMinScore								= _scrLevelData.minScore;
		_iMidScore								= _scrLevelData.midScore;
		_iMaxScore								= _scrLevelData.maxScore;
		_fExpPerLevel							= _scrLevelData._fExpPerLevel;
		// Задержка между подсказками которых нужно прочитать
		_fTimePerMove							= _scrLevelData._fTimePerMove;
		// Доступны ли буквенные отображения или нет
		_bWordIsDefine							= _scrLevelData._bWordIsDefine;
		// Доступны все бонусные элементы или нет
		_bGameObjIsDefine 						= _scrLevelData.defineNumber;
		// Доступны ли "заполнить поле и отключить создание новых объектов на поле"
		_bEnableFillField						= _scrLevelData._bEnableFillField;
		// Доступно ли "Возврат хода" или нет
		_bEnableBackStep						= _scrLevelData._bEnableBackStep;
		// Доступны ли бустеры или нет
		_bEnableBoosters						= _scrLevelData._bEnableBoosters;
		// Игровой мод на уровне
		_bDisableCreateNew 						= !_scrLevelData.newNumbers;
		// _bDisableCreateNew is the inverse of newNumbers. The modes below are copied as they are,
		// and more than one can be true at the same time.
		_bTutorial 								= _scrLevelData._bTutorial;
		_bModeInfinity 							= _scrLevelData._bModeInfinity;
		_bModeScore 							= _scrLevelData._bModeScore;
		_bModeInception 						= _scrLevelData.inceptionMode;
		_bModeMove 								= _scrLevelData.moveMode;
		_bModeTimeDown 							= _scrLevelData.timeMode;
		_bModeBlocks 							= _scrLevelData.blocksMode;
		_bModeValue 							= _scrLevelData.valueMode;
		_bModeResult 							= _scrLevelData.resultMode;
		_bModeRescue 							= _scrLevelData.rescueMode;
		_bModeBattle 							= _scrLevelData.destroyEnemiesMode;
		_bModeLocation 							= _scrLevelData.locationMode;
		_bModeTransformation 					= _scrLevelData.transformationMode;
		_bModeCollector 						= _scrLevelData.collectorMode;
		_bModeLaboratory 						= _scrLevelData.laboratoryMode;
		_bModePuzzle 							= _scrLevelData._bModePuzzle;
		_bModeTimePerception 					= _scrLevelData._bModeTimePerception;
		// Координаты мира на разных платформах
		_v3ScalePortrait						= Vector3.one;
		// All four vectors are reset to one on every load. Vector3.Scale with _v3ScalePortrait
		// therefore leaves the positions in initAllPositions unchanged.
		_v3ScaleLandscape 						= Vector3.one;
		_v3CenterPortrait 						= Vector3.one;
		_v3CenterLandscape 						= Vector3.one;

		// Инициализация массива со стартовой позицей мира
		_iWorld = new int[_scrLevelData.startPosition.Length];
		// Инициализация массива с элементами на уровне
		_iGameObj = new int[_scrLevelData.defineNumbers.Length];
		// Инициализация массива с бонусными элементами на уровне
		_iGameObjBonus = new int[_scrLevelData.defineNumbersBonus.Length];

		// Цикл по массиву с позицией мира
		for(int x = 0; x < _iWorld.Length; x++) {
			// The loop runs over the length of startPosition only. If defineNumbers or
			// defineNumbersBonus are longer, their later entries stay 0.
			_iWorld[x] = _scrLevelData.startPosition[x];

			// Игровые объекты по умолчанию
			if (x < _iGameObj.Length) {
				// This guard stops a read past the end of defineNumbers when it is shorter than
				// startPosition.
				_iGameObj[x] = _scrLevelData.defineNumbers[x];
			}

			// Бонусные элементы если происходит совпадение или они даже вообще отсутствуют
			if (x < _iGameObjBonus.Length) {
				// This guard stops a read past the end of defineNumbersBonus when it is shorter
				// than startPosition.
				_iGameObjBonus[x] = _scrLevelData.defineNumbersBonus[x];
			}
		}

		// Метод создает начальные позиции для игровых и статических объектов,
		// Нужно вызывать всегда, после начальных инициализацией массивов. 
		createScaledVector();

		// Файл загружен успешно
		return _bLevelWasLoaded;
	}
	
	/// <summary>
	/// Проверка - пустая это клетка или нет
	/// </summary>
	private bool isBlankTile(int _type) {
		// -1 is the only value treated as a blank cell.
		if(_type == -1) {
			return true;
		}

		return false;
	}
	
	/// <summary>
	/// Инициализация карты игрового уровня
	/// </summary>
	public void initLevel(GameObject _goGameStatic, GameObject _goGameStaticShadow, tk2dSpriteCollectionData _tk2dCollection) {
		// Массив всех объектов на уровне
		_iLevelWorld = new int[_iTOTAL_COLS, _iTOTAL_ROWS];
		// Статическое игровое поле
		_goGameWorldStatic 		 				= _goGameStatic;
		// Статическое игровое поле с тенью
		_goGameWorldStaticShadow  				= _goGameStaticShadow;
		
		// Общее кол-во всех возможных позиций для этого уровня
		_v3AllGameObjectPosition 				= new Vector3[_iTOTAL_COLS + _confGame._iDefIntVal, _iTOTAL_ROWS + _confGame._iDefIntVal];
		// Both position arrays get _iDefIntVal extra entries in each dimension beyond the grid.
		// getScaledVector(x, y) may index up to that size.
		_v3AllStaticObjectPosition 				= new Vector3[_iTOTAL_COLS + _confGame._iDefIntVal, _iTOTAL_ROWS + _confGame._iDefIntVal];

		// Общее кол-во всех игровых объектов на карте
		int _iCountAllObject 					= _iTOTAL_COLS * _iTOTAL_ROWS;

		// Компонент со статичным пакетом для игрового поля без тени
		_tk2dStaticBatcher 		 				= _goGameWorldStatic.GetComponent<tk2dStaticSpriteBatcher>();
		// Компонент со статичным пакетом для игрового поля с тенью
		_tk2dStaticBatcherShadow  				= _goGameWorldStaticShadow.GetComponent<tk2dStaticSpriteBatcher>();
		// Новый статичны пакет для клеток игрового поля

		_tk2dStaticBatcher.batchedSprites 		= new tk2dBatchedSprite[_iCountAllObject];
		// Новый статичны пакет для клеток игрового поля с тенью
		_tk2dStaticBatcherShadow.batchedSprites = new tk2dBatchedSprite[_iCountAllObject];
		
		// Игровые ассеты
		_tk2dSpriteCollection 					= _tk2dCollection;

		// Вызываем метод создания позиций для игрового и статического объекта
		initAllPositions();
	}

	/// <summary>
	/// Инициализация карты игрового уровня
	/// </summary>
	public void initWithOutBatching() {
		// Общее кол-во всех возможных позиций для этого уровня
		_v3AllGameObjectPosition = new Vector3[_iTOTAL_COLS + _confGame._iDefIntVal, _iTOTAL_ROWS + _confGame._iDefIntVal];
		// This path needs no batchers. It only requires _confGame, _iTOTAL_COLS, _iTOTAL_ROWS and
		// _iWorld, all set by loadLevelFromAssetData.
		_v3AllStaticObjectPosition = new Vector3[_iTOTAL_COLS + _confGame._iDefIntVal, _iTOTAL_ROWS + _confGame._iDefIntVal];
		// Массив всех объектов на уровне
		_iLevelWorld = new int[_iTOTAL_COLS, _iTOTAL_ROWS];
		 
		// Число фишек на поле		 
		int _iCountAllObject 					= _iTOTAL_COLS * _iTOTAL_ROWS;

		// Метод заполняет игровое поле ячейками
		createSimpleWorld();
		// Метод создания позиций для игрового и статического объекта
		initAllPositions();
	}
	
	/// <summary>
	/// Статического игровое поле. Создание сетки без тени.
	/// </summary>
	private void createSimpleWorld() {
		// Стартовое значение с которого идет создание поля
		int _iStart 						 = _confGame._iStartValue;
		
		// Цикл по всем позициям для игрового поля
		for(int y = _iTOTAL_ROWS -1; y >= 0; y--) {
			// Rows are filled from the top (y = _iTOTAL_ROWS - 1) down, and columns left to right.
			// So _iWorld[_iStartValue] is the top-left cell, and _iWorld must hold at least
			// _iTOTAL_COLS * _iTOTAL_ROWS entries after it.
			for(int x = _confGame._iStartValue; x < _iTOTAL_COLS; x++) {
				_iLevelWorld[x, y] = _iWorld[_iStart];
				_iStart++;
			}
		}
	}
	
	/// <summary>
	/// Инициализация и расчет начальных позиций для 
	/// игрового и статического фона мира
	/// 
	/// !!! Обязательно вызывать после вызова метода для 
	/// установки количество строк и колонок для мира.
	/// </summary>
	private void initAllPositions() {
		
		// Цикл по значениям массива количество колонок
		for(int x = _confGame._iStartValue; x < _iTOTAL_COLS; x++) {
			
			// Цикл по значениям массива количество строк
			for(int y = _confGame._iStartValue; y < _iTOTAL_ROWS; y++) {
				
				// Создаем массив позиций для игрового и статического объекта
				_v3AllGameObjectPosition[x, y] = Vector3.Scale(new Vector3(getPositionX(x), getPositionY(y), _confGame._fIndexZ), _v3ScalePortrait); // Статический игровой объект
				// The two arrays differ only in Z: game objects use _fIndexZ and static cells use
				// _iDefNegIntVal. This keeps the layers at separate depths.
				_v3AllStaticObjectPosition[x, y] = Vector3.Scale(new Vector3(getPositionX(x), getPositionY(y), _confGame._iDefNegIntVal), _v3ScalePortrait);
			}
		}
	}
	
	/// <summary>
	/// Инициализация начальных позиций для дизайнерского режима, редактора
	/// </summary>
	public void InitAllPositionsForDesigner(int _iCols, int _iRows, GameConfig _scrConfGame) {
		// The editor does not call loadLevelFromAssetData, so the config is assigned here, before
		// any position method reads it.
		_confGame = _scrConfGame;
		
		// Создаем массив позиций для игрового и статического объекта
		_v3AllGameObjectPosition 				= new Vector3[_iCols, _iRows];
		// The editor arrays are exactly columns by rows, without the _iDefIntVal margin used in
		// initLevel.
		_v3AllStaticObjectPosition 				= new Vector3[_iCols, _iRows];
		// A scale of one keeps Vector3.Scale below from changing the editor positions.
		_v3ScalePortrait 						= Vector3.one;

		// Определяем соотношение игровых координат в расчете на кол-во колонок и строк.
		getEditorWorldScale(_iCols, _iRows);
		// Определяем текущее соотношение координат для мобильных платформ
		createEditorScaledVector(_iCols, _iRows);
		
		// Цикл по значениям массива количество колонок
		for(int x = _confGame._iStartValue; x < _iCols; x++) {
			
			// Цикл по значениям массива количество строк
			for(int y = _confGame._iStartValue; y < _iRows; y++) {
				
				// Создаем массив позиций для игрового и статического объекта
				_v3AllGameObjectPosition[x, y] = Vector3.Scale(new Vector3(getEditorPositionX(x, _iCols), getEditorPositionY(y, _iRows), _confGame._fIndexZ), _v3ScalePortrait); // Статический игровой объект
				// The editor position methods take the column and row counts as arguments, so
				// these values do not depend on _iTOTAL_COLS or _iTOTAL_ROWS.
				_v3AllStaticObjectPosition[x, y] = Vector3.Scale(new Vector3(getEditorPositionX(x, _iCols), getEditorPositionY(y, _iRows), _confGame._iDefNegIntVal), _v3ScalePortrait);
			}
		}
	}
	
	/// <summary>
	/// Отображение задний статичной фон серых клеток
	/// </summary>
	public void createLevelBlocksLayer(GameObject _goBlockLayer, tk2dSpriteCollectionData _tk2dCollection) {
		// Статическое игровое поле
		_goGameWorldBlocksStatic 		 		= _goBlockLayer;

		// Общее кол-во всех игровых объектов на карте
		int _iCountAllObject 					= _iTOTAL_COLS * _iTOTAL_ROWS;

		// Компонент со статичным пакетом для игрового поля без тени
		_tk2dStaticBlocksBatcher 		 				= _goBlockLayer.GetComponent<tk2dStaticSpriteBatcher>();
		// The batch holds one slot per cell. _iStart must stay below _iTOTAL_COLS * _iTOTAL_ROWS.
		_tk2dStaticBlocksBatcher.batchedSprites 		= new tk2dBatchedSprite[_iCountAllObject];
		
		// Игровые ассеты
		_tk2dSpriteCollection 					= _tk2dCollection;
		
		// _iStart is both the index into _iWorld and the batch slot, so the layout order and the
		// slot order match.
		int _iStart = _confGame._iStartValue;
		// Цикл по всем позициям для игрового поля
		for(int y = _iTOTAL_ROWS -1; y >= 0; y--) {
			for(int x = _confGame._iStartValue; x < _iTOTAL_COLS; x++) {
				// The top row is filled first, matching the order used in createSimpleWorld and
				// createLevel.
				createStaticBlockGameWorldObject(x, y, _iWorld[_iStart], _iStart);
				_iStart++;
			}
		}
		
		// Создание статического фона задних блоков
		buildStaticBlockBatch();
	}


	/// <summary>
	/// Отображение задний статичной фон серых клеток для Escape-Mode
	/// </summary>
	public void createLevelEscapeLayer(GameObject _goEscapeLayer, tk2dSpriteCollectionData _tk2dCollection) {
		// Слой с фишками
		_goGameWorldBlocksStatic 		 		= _goEscapeLayer;

		// Общее кол-во всех игровых объектов на карте
		int _iCountAllObject 					= _iTOTAL_COLS * _iTOTAL_ROWS;

		// Компонент со статичным пакетом для игрового поля без тени
		_tk2dStaticBlocksBatcher 		 				= _goEscapeLayer.GetComponent<tk2dStaticSpriteBatcher>();
		// The Escape layer reuses the block batcher field, so calling this after
		// createLevelBlocksLayer replaces that reference.
		_tk2dStaticBlocksBatcher.batchedSprites 		= new tk2dBatchedSprite[_iCountAllObject];
		
		// Игровые ассеты
		_tk2dSpriteCollection 					= _tk2dCollection;
		
		int _iStart = _confGame._iStartValue;
		// Цикл по всем позициям для игрового поля
		for(int y = _iTOTAL_ROWS -1; y >= 0; y--) {
			for(int x = _confGame._iStartValue; x < _iTOTAL_COLS; x++) {
				createStaticBlockGameWorldObject(x, y, _iWorld[_iStart], _iStart);
				_iStart++;
			}
		}
		
		// Создание статического фона задних блоков
		buildStaticBlockBatch();
	}

	
	/// <summary>
	/// Отображение задний статичной фон серых клеток для Downfall-Mode
	/// </summary>
	public void createLevelDownfallLayer(GameObject _goEscapeLayer, tk2dSpriteCollectionData _tk2dCollection) {
	}

	/// <summary>
	/// Отображение объектов по умолчанию стратового уровня
	/// </summary>
	public void createFilledLayer(GameObject _goJewelLayer, tk2dSpriteCollectionData _tk2dCollection) {
		// Статическое игровое поле
		_goGameWorldJewelStatic 		 	   = _goJewelLayer;

		// Общее кол-во всех игровых объектов на карте
		int _iCountAllObject 				   = _iTOTAL_COLS * _iTOTAL_ROWS;

		// Компонент со статичным пакетом для игрового поля без тени
		_tk2dStaticJewelBatcher 		 	   = _goJewelLayer.GetComponent<tk2dStaticSpriteBatcher>();
		// The batch is sized for every cell, even where _iGameObj is shorter.
		_tk2dStaticJewelBatcher.batchedSprites = new tk2dBatchedSprite[_iCountAllObject];
		
		// Игровые ассеты
		_tk2dSpriteCollection 				   = _tk2dCollection;

		// The fill order matches the other layers, so the same slot index refers to the same cell
		// in every batch.
		int _iStart = _confGame._iStartValue;
		// Цикл по всем позициям для игрового поля
		for(int y = _iTOTAL_ROWS -1; y >= 0; y--) {
			for(int x = _confGame._iStartValue; x < _iTOTAL_COLS; x++) {
				// Where _iGameObj or _iGameObjBonus has no entry for this slot, _iStartValue is
				// passed instead.
				createStaticJewelGameWorldObject(x, y, _iStart < _iGameObj.Length ? _iGameObj[_iStart] : _confGame._iStartValue, _iStart < _iGameObjBonus.Length ? _iGameObjBonus[_iStart] : _confGame._iStartValue, _iStart); // Статический игровой объект
				_iStart++;
			}
		}

		// Создание статического фона объектов на поле
		buildStaticJewelBatch();
	}

	/// <summary>
	/// Создания начального уровня статических объектов
	/// </summary>
	public void createLevel() {
		// Стартовое значение с которого идет создание поля
		int _iStart = _confGame._iStartValue;
		
		// Цикл по всем позициям для игрового поля
		for(int y = _iTOTAL_ROWS -1; y >= 0; y--) {
			// This loop needs _iLevelWorld and both batch arrays, so initLevel must run first.
			for(int x = _confGame._iStartValue; x < _iTOTAL_COLS; x++) {
				// Создание массива всех игровых объектов
				_iLevelWorld[x, y] = _iWorld[_iStart];

				// Создание дополнительного статического фона игровых объектов
				createStaticGameWorldObjectShadow(x, y, _iWorld[_iStart], _iStart); // Статический игровой объект с тенью

				// The shadow and plain sprites for a cell go into the same slot index of separate
				// batchers.
				createStaticGameWorldObject(x, y, _iWorld[_iStart], _iStart); // Статический игровой объект без тени
				// The index advances once per cell, after both layers have used it.
				_iStart++;
			}
		}

		// Создание статического фона
		buildStaticBatch();
	}

	/// <summary>
	/// Уничтожает статический фон
	/// </summary>
	public void clearAllData() {
		// Уничтожаем статический фон с тенью объектов на поле
		Destroy(_goGameWorldStatic);
		// Уничтожаем статический фон объектов на поле
		Destroy(_goGameWorldStaticShadow);
	}

	/// <summary>
	/// Создание статического игрового объекта на поле
	/// </summary>
	private void createStaticGameWorldObject(int _iX, int _iY, int _iType, int _iPosition) {
		// New static object
		tk2dBatchedSprite _newgameObject  = new tk2dBatchedSprite();

		// Position object in world
		Vector3 _v3PosGameObject = _v3AllStaticObjectPosition[_iX, _iY];

		// Sprite collection
		_newgameObject.spriteCollection = _tk2dSpriteCollection;

		// Ид спрайта
		_newgameObject.spriteId = _tk2dSpriteCollection.GetSpriteIdByName(_confGame._sStaticGameObjName);

		// GameObject name
		_newgameObject.name = string.Empty + _iX + "_" + _iY;

		// GameObject position
		_newgameObject.relativeMatrix.SetTRS(_v3AllStaticObjectPosition[_iX, _iY], Quaternion.identity, Vector3.one);

		// If empty tile
		if(_iType == _confGame._iStartValue) {
			// Cells whose type equals _iStartValue still get a sprite, with _v3ScaleInv as their
			// scale. Every slot of the batch array, which is sized at columns times rows, is
			// therefore filled before Build.
			_newgameObject.localScale = _confGame._v3ScaleInv;
			_newgameObject.baseScale = _confGame._v3ScaleInv;
		}

		// Add sprite to batch
		_tk2dStaticBatcher.batchedSprites[_iPosition] = _newgameObject;

		// Update position sprite
		_tk2dStaticBatcher.batchedSprites[_iPosition].position = _v3AllStaticObjectPosition[_iX, _iY];
	}

	/// <summary>
	/// Создание статического игрового объекта с тенью на поле
	/// </summary>
	private void createStaticGameWorldObjectShadow(int _iX, int _iY, int _iType, int _iPosition) {
		// New static object
		tk2dBatchedSprite _newgameObject  = new tk2dBatchedSprite();

		// Position object in world
		Vector3 _v3PosGameObject = _v3AllStaticObjectPosition[_iX, _iY];

		// Sprite collection
		_newgameObject.spriteCollection = _tk2dSpriteCollection;

		// Ид спрайта
		_newgameObject.spriteId = _tk2dSpriteCollection.GetSpriteIdByName(_confGame._sWorldSpriteNameS);

		// GameObject name
		_newgameObject.name = string.Empty + _iPosition;

		// GameObject position
		_newgameObject.relativeMatrix.SetTRS(_v3PosGameObject, Quaternion.identity, Vector3.one);

		// If empty tile
		if(_iType == _confGame._iStartValue) {
			// The same rule applies to the shadow layer: empty cells keep their slot but get
			// _v3ScaleInv as their scale.
			_newgameObject.localScale = _confGame._v3ScaleInv;
			_newgameObject.baseScale = _confGame._v3ScaleInv;
		}

		// Add sprite to batch
		_tk2dStaticBatcherShadow.batchedSprites[_iPosition] = _newgameObject;
		// Update position sprite
		_tk2dStaticBatcherShadow.batchedSprites[_iPosition].position = _v3PosGameObject;
	}

	/// <summary>
	/// Создание статического объекта на игровом поле
	/// </summary>
	private void createStaticBlockGameWorldObject(int _iX, int _iY, int _iType, int _iPosition) {
		// New static object
		tk2dBatchedSprite _newgameObject  = new tk2dBatchedSprite();

		// Position object in world
		Vector3 _v3PosGameObject = _v3AllStaticObjectPosition[_iX, _iY];

		// Sprite collection
		_newgameObject.spriteCollection = _tk2dSpriteCollection;

		// Ид спрайта
		if (_iType >= 2) {
			// Escape mode
			if (_iType == 100) {
				// A type of 100 selects one fixed sprite by name, whatever the block suffix would
				// be.
				_newgameObject.spriteId = _tk2dSpriteCollection.GetSpriteIdByName("SprGameObjectEscapeGenerator2");
			}
			
			else {
				// Other types of 2 or more map to a block sprite whose suffix is the type minus 2.
				// For example, type 5 gives _sWorldBlockName + _sSeparator + 3.
				_newgameObject.spriteId = _tk2dSpriteCollection.GetSpriteIdByName(_confGame._sWorldBlockName+_confGame._sSeparator+(_iType - 2));
			}
		}
		
		else {
			// Types below 2, including -1, are reset to 0 and use suffix 0. The empty-tile check
			// below compares against this reset value, not the original one.
			_iType = 0;
			_newgameObject.spriteId = _tk2dSpriteCollection.GetSpriteIdByName(_confGame._sWorldBlockName+_confGame._sSeparator+0);
		}

		// GameObject name
		_newgameObject.name = string.Empty + _iX + "_" + _iY;

		// GameObject position
		_newgameObject.relativeMatrix.SetTRS(_v3AllStaticObjectPosition[_iX, _iY], Quaternion.identity, Vector3.one);

		// If empty tile
		if(_iType == _confGame._iStartValue) {
			// This check runs after the type may have been reset to 0 above, so any type below 2
			// is tested as 0.
			_newgameObject.localScale = _confGame._v3ScaleInv;
			_newgameObject.baseScale = _confGame._v3ScaleInv;
		}

		// Add sprite to batch
		_tk2dStaticBlocksBatcher.batchedSprites[_iPosition] = _newgameObject;

		// Update position sprite
		_tk2dStaticBlocksBatcher.batchedSprites[_iPosition].position = _v3AllStaticObjectPosition[_iX, _iY];
	}
	
	/// <summary>
	/// Создание статического фона объекта на игровом поле
	/// </summary>
	private void createStaticJewelGameWorldObject(int _iX, int _iY, int _iType, int _iBonus, int _iPosition) {
		// New static object
		tk2dBatchedSprite _newgameObject  = new tk2dBatchedSprite();

		// Position object in world
		Vector3 _v3PosGameObject = _v3AllStaticObjectPosition[_iX, _iY];

		// Sprite collection
		_newgameObject.spriteCollection = _tk2dSpriteCollection;

		// Get random jewel
		_iType = Random.Range(0, 6);
		
		// Redraw until the value differs from the one used last. _iLastJewelType persists between
		// calls, so no two cells next to each other in fill order get the same sprite.
		// Random.Range with int bounds never returns 6, so there are always five other values to
		// choose from and the loop always ends.
		for(; _iType == _iLastJewelType; ) {
			_iType = Random.Range(0, 6);
		}

		// Update jewel number
		_iLastJewelType = _iType;
		// The sprite id is set to the random 0..5 index directly, not looked up by name. The first
		// six entries of the sprite collection are therefore the ones that appear.
		_newgameObject.spriteId = _iType;

		// GameObject name
		_newgameObject.name = string.Empty + _iX + "_" + _iY;

		// GameObject position
		_newgameObject.relativeMatrix.SetTRS(_v3AllStaticObjectPosition[_iX, _iY], Quaternion.identity, Vector3.one);

		// If empty tile
		if(_iWorld[_iPosition] == _confGame._iStartValue) {
			// The empty-cell test reads _iWorld at this batch slot, not the type passed in,
			// because that value was replaced by the random draw above.
			_newgameObject.localScale = _confGame._v3ScaleInv;
			_newgameObject.baseScale = _confGame._v3ScaleInv;
		}

		// Add sprite to batch
		_tk2dStaticJewelBatcher.batchedSprites[_iPosition] = _newgameObject;

		// Update position sprite
		_tk2dStaticJewelBatcher.batchedSprites[_iPosition].position = _v3AllStaticObjectPosition[_iX, _iY];
	}

	/// <summary>
	/// Создание так называемого статичного пакета игровых объектов
	/// </summary>
	private void buildStaticBatch() {
		// Настройка статического игрового поля без тени
		_goGameWorldStatic.transform.position = (new Vector3(_confGame._iStartValue, _confGame._iStartValue, _confGame._iDefNegIntVal));
		// The plain layer sits at Z _iDefNegIntVal, while the shadow layer below sits at
		// _iStartValue. This keeps their depth order.
		_goGameWorldStatic.transform.localScale = (Vector3.one);
		_goGameWorldStatic.GetComponent<tk2dStaticSpriteBatcher>().SetFlag(tk2dStaticSpriteBatcher.Flags.GenerateCollider, false);
		// Build runs last, after every slot of batchedSprites has been filled by createLevel.
		_goGameWorldStatic.GetComponent<tk2dStaticSpriteBatcher>().Build();
		
		// Настройка статического игрового поля с тенью
		_goGameWorldStaticShadow.transform.position = (new Vector3(_confGame._iStartValue, _confGame._iStartValue, _confGame._iStartValue));
		// Both layers are reset to unit scale, because the scaling is already applied inside the
		// cell positions.
		_goGameWorldStaticShadow.transform.localScale = (Vector3.one);
		_goGameWorldStaticShadow.GetComponent<tk2dStaticSpriteBatcher>().SetFlag(tk2dStaticSpriteBatcher.Flags.GenerateCollider, false);
		_goGameWorldStaticShadow.GetComponent<tk2dStaticSpriteBatcher>().Build();
	}
	
	/// <summary>
	/// Создание так называемого статичного пакета задних игровых блоков
	/// </summary>
	private void buildStaticBlockBatch() {
		// Настройка статического блочного фона
		_goGameWorldBlocksStatic.transform.position = (new Vector3(_confGame._iStartValue, _confGame._iStartValue, _confGame._iDefNegIntVal));
		// The transform is set before Build, so the built batch uses this position and scale.
		_goGameWorldBlocksStatic.transform.localScale = (Vector3.one);
		_goGameWorldBlocksStatic.GetComponent<tk2dStaticSpriteBatcher>().SetFlag(tk2dStaticSpriteBatcher.Flags.GenerateCollider, false);
		_goGameWorldBlocksStatic.GetComponent<tk2dStaticSpriteBatcher>().Build();
	}
	
	/// <summary>
	/// Создание так называемого статичного пакета игровых объектов
	/// </summary>
	private void buildStaticJewelBatch() {
		// Настройка статического блочного фона
		_goGameWorldJewelStatic.transform.position = (new Vector3(_confGame._iStartValue, _confGame._iStartValue, _confGame._iDefNegIntVal));
		// The jewel layer uses the same Z as the block layer.
		_goGameWorldJewelStatic.transform.localScale = (Vector3.one);
		_goGameWorldJewelStatic.GetComponent<tk2dStaticSpriteBatcher>().SetFlag(tk2dStaticSpriteBatcher.Flags.GenerateCollider, false);
		_goGameWorldJewelStatic.GetComponent<tk2dStaticSpriteBatcher>().Build();
	}

	/// <summary>
	/// Создает начальные позиции для активного игрового объекта
	/// </summary>
	public Vector3 getActivateVector(int _iX, int _iY) {
		// The random lift of 0.1 to 1.99 places the new object above its cell. This position is
		// not scaled by _v3ScaledVector.
		return new Vector3(getPositionX(_iX), getPositionY(_iY) + Random.Range(0.1f, 1.99f), _confGame._fIndexZ); // Активный игровой объект
	}

	/// <summary>
	/// Создает начальные позиции для активного игрового объекта
	/// </summary>
	public Vector3 getScaledActivateVector(int _iX, int _iY) {
		// The lift here is 2.98 to 4.98. The whole vector is then scaled by _v3ScaledVector, so
		// the Z value is multiplied by _iDefIntVal as well.
		return Vector3.Scale(new Vector3(getPositionX(_iX), getPositionY(_iY) + Random.Range(2.98f, 4.98f), _confGame._fIndexZ), _v3ScaledVector); // Активный игровой объект
	}
	
	/// <summary>
	/// Определяем соотношение координат мира для 
	/// смартфонов/таблетов/ПК
	/// </summary>
	public float getWorldScale() {
		// The larger grid dimension is fitted into 5 units.
		float _fScale = 1f;
		
		if(_iTOTAL_COLS > _iTOTAL_ROWS) {
			// For example, 8 columns by 6 rows gives 5 / 8 = 0.625. Zero columns gives float
			// infinity, not an exception.
			_fScale = 5f/_iTOTAL_COLS;
		}
		
		else {
			// When columns equal rows, the rows decide the scale.
			_fScale = 5f/_iTOTAL_ROWS;
		}
		
		return _fScale;
	}
	
	public float getEditorWorldScale(int _iCols, int _iRows) {
		float _fScale = 1f;
		
		if(_iCols > _iRows) {
			// The editor fits the larger dimension into 6 units instead of 5. For example, 6
			// columns by 3 rows gives 1.
			_fScale = 6f/_iCols;
		}
		
		else {
			_fScale = 6f/_iRows;
		}
		
		return _fScale;
	}
	
	/// <summary>
	/// Определеяем текущее соотношение координат для мобильных платформ
	/// </summary>
	public Vector3 getScaledVector() {
		return _v3ScaledVector;
	}
	
	/// <summary>
	/// Определеяем текущее соотношение координат для мобильных платформ
	/// </summary>
	public Vector3 getScaledVector(int _iX, int _iY) {
		// The indices must be within the position arrays, which are columns plus _iDefIntVal by
		// rows plus _iDefIntVal.
		return Vector3.Scale(_v3AllGameObjectPosition[_iX, _iY], _v3ScaledVector);
	}
	
	/// <summary>
	/// Определяем текущее соотношение координат для мобильных платформ
	/// </summary>
	private void createScaledVector() {
		float _fScale = getWorldScale();
		// X and Y share one factor, so the aspect ratio is kept. Z takes _iDefIntVal.
		_v3ScaledVector = new Vector3(_fScale, _fScale, _confGame._iDefIntVal);
	}
	
	/// <summary>
	/// Определяем текущее соотношение координат для мобильных платформ
	/// </summary>
	private void createEditorScaledVector(int _iCols, int _iRows) {
		float _fScale = getEditorWorldScale(_iCols, _iRows);
		// This is the same rule as createScaledVector, but it uses the editor's factor of 6 and
		// the given column and row counts.
		_v3ScaledVector = new Vector3(_fScale, _fScale, _confGame._iDefIntVal);
	}

	/// <summary>
	/// Метод возвращает позицию X для данной задачи.
	/// </summary>
	public float getPositionX(int _iX) {
		// Если игровое поле четное
		if (_iTOTAL_COLS % _confGame._iMultiplicator == _confGame._iStartValue) {
			// With an even column count the centre falls between two cells, so half a tile
			// (_fTileWidth / _iMultiplicator) is added. For example, with _iMultiplicator 2,
			// _iStartValue 0 and a tile width of 1, four columns give -1.5, -0.5, 0.5 and 1.5.
			// Unlike getPositionY, this result is not multiplied by _confGame._v3Scale.
			return (-(_iTOTAL_COLS / _confGame._iMultiplicator) + _iX) * _confGame._fTileWidth + _confGame._fTileWidth / _confGame._iMultiplicator ; 
		}
		
		// Если игровое поло не четное - отнимаем (- 1) - вычисляем правильную позицию
		return (-((_iTOTAL_COLS - _confGame._iDefIntVal) / _confGame._iMultiplicator) + _iX) * _confGame._fTileWidth;
	}
	
	/// <summary>
	/// Метод возвращает позицию X для данной задачи.
	/// </summary>
	public float getEditorPositionX(int _iX, int _iCols) {
		// Если игровое поле четное
		if (_iCols % _confGame._iMultiplicator == _confGame._iStartValue) {
			// This is the same centring rule as getPositionX, but it takes the column count as an
			// argument. The designer layout therefore does not depend on _iTOTAL_COLS, which the
			// editor path never sets.
			return (-(_iCols / _confGame._iMultiplicator) + _iX) * _confGame._fTileWidth + _confGame._fTileWidth / _confGame._iMultiplicator ; 
		}
		
		// Если игровое поло не четное - отнимаем (- 1) - вычисляем правильную позицию
		return (-((_iCols - _confGame._iDefIntVal) / _confGame._iMultiplicator) + _iX) * _confGame._fTileWidth;
	}
	
	/// <summary>
	/// This version takes a fractional column index, so callers can place an object between cells.
	/// It multiplies the result by _v3Scale.x, which getPositionX(int) does not.
	/// </summary>
	private float getPositionX(float _iX, int _iOverload) {
		// Если игровое поле четное
		if (_iTOTAL_COLS % _confGame._iMultiplicator == _confGame._iStartValue) {
			// The parentheses put the half-tile shift inside the scaling, so the shift is scaled
			// along with the position.
			return ((-(_iTOTAL_COLS / _confGame._iMultiplicator) + _iX) * _confGame._fTileWidth + _confGame._fTileWidth / _confGame._iMultiplicator ) * _confGame._v3Scale.x; 
		}
		
		// Если игровое поло не четное - отнимаем (- 1) - вычисляем правильную позицию
		return (-((_iTOTAL_COLS - _confGame._iDefIntVal) / _confGame._iMultiplicator) + _iX) * _confGame._fTileWidth * _confGame._v3Scale.x;
	}
	
	/// <summary>
	/// Метод возвращает позицию Y для данной задачи.
	/// </summary>
	public float getPositionY(int _iY) {
		// Если игровое поле четное
		if (_iTOTAL_ROWS % _confGame._iMultiplicator == _confGame._iStartValue) {
			// For an even row count, a half-tile shift centres the rows on zero. The result is
			// then multiplied by _v3Scale.y. With an odd count, the middle row sits exactly on
			// zero, because (_iTOTAL_ROWS - _iDefIntVal) is divided as an integer before _iY is
			// added.
			return ((-(_iTOTAL_ROWS / _confGame._iMultiplicator) + _iY) * _confGame._fTileHeight + _confGame._fTileHeight / _confGame._iMultiplicator) * _confGame._v3Scale.y;
		}
		
		// Если игровое поло не четное - отнимаем (- 1) - вычисляем правильную позицию
		return (-(_iTOTAL_ROWS - _confGame._iDefIntVal)/_confGame._iMultiplicator + _iY) * _confGame._fTileHeight * _confGame._v3Scale.y;
	}
	
	/// <summary>
	/// Метод возвращает позицию Y для данной задачи.
	/// </summary>
	public float getEditorPositionY(int _iY, int _iRows) {
		// Если игровое поле четное
		if (_iRows % _confGame._iMultiplicator == _confGame._iStartValue) {
			// The editor version keeps the same formula but takes the row count as an argument, so
			// it works before _iTOTAL_ROWS is set.
			return ((-(_iRows / _confGame._iMultiplicator) + _iY) * _confGame._fTileHeight + _confGame._fTileHeight / _confGame._iMultiplicator) * _confGame._v3Scale.y;
		}
		
		// Если игровое поло не четное - отнимаем (- 1) - вычисляем правильную позицию
		return (-(_iRows - _confGame._iDefIntVal)/_confGame._iMultiplicator + _iY) * _confGame._fTileHeight * _confGame._v3Scale.y;
	}
	
	/// <summary>
	/// This overload accepts a fractional row index, so a position between rows can be computed
	/// with the same centring and scaling.
	/// </summary>
	public float getPositionY(float _iY, int _iOverload) {
		// Если игровое поле четное
		if (_iTOTAL_ROWS % _confGame._iMultiplicator == _confGame._iStartValue) {
			return ((-(_iTOTAL_ROWS / _confGame._iMultiplicator) + _iY) * _confGame._fTileHeight + _confGame._fTileHeight / _confGame._iMultiplicator) * _confGame._v3Scale.y;
		}
		
		// Если игровое поло не четное - отнимаем (- 1) - вычисляем правильную позицию
		return (-(_iTOTAL_ROWS - _confGame._iDefIntVal)/_confGame._iMultiplicator + _iY) * _confGame._fTileHeight * _confGame._v3Scale.y;
	}
	
}
