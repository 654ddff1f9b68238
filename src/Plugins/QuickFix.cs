/*
 * Keeps the shop's upgrade buttons sounding right for whether the player can afford each next
 * level, and picks the tk2d camera's native height from the screen aspect ratio. Awake publishes
 * the component as a static instance, finds the shop through the ScenesController on the same
 * object, and sets the camera height once.
 */
using UnityEngine;

public class QuickFix : MonoBehaviour {

	public static QuickFix instance;

	private SceneShop sceneShop;

	public AudioClip btnUpgradeAvailableSound;
	public AudioClip btnUpgradeUnavailableSound;
	public ButtonFuncion btnClaimJetpack;
	public ButtonFuncion btnClaimMultiplicator;
	public ButtonFuncion btnClaimMagnet;

	public tk2dCamera tk2dCamera;

	void Awake() {
		instance = this;
		// Requires a ScenesController on this GameObject whose shop scene object carries a
		// SceneShop.
		sceneShop = GetComponent<ScenesController> ()._scenes._goSceneShop.GetComponent<SceneShop> ();
		setTK2DcameraHeight ();
	}

	/// <summary>
	/// Jetpack, multiplier and magnet each get the same test. When a next level exists, coins minus
	/// _iCoinsTmp below that level's cost selects the unavailable clip for press and release, and
	/// otherwise the available one. At the top level the sounds stay as they were. E.g. 100 coins,
	/// 30 held, next cost 80: 70 &lt; 80, so unavailable.
	/// </summary>
	public void reloadBtnSounds( ) {
		if (sceneShop._iLevelJetpack + 1 < sceneShop._appController.GetConfigGame()._iJetpackCost.Length) {
			if ((sceneShop._iCoins - sceneShop._iCoinsTmp) < sceneShop._appController.GetConfigGame() ._iJetpackCost[sceneShop._iLevelJetpack + 1]) {
				btnClaimJetpack._sounds._acPressed = btnUpgradeUnavailableSound;
				btnClaimJetpack._sounds._acReleased = btnUpgradeUnavailableSound;
			} else {
				btnClaimJetpack._sounds._acPressed = btnUpgradeAvailableSound;
				btnClaimJetpack._sounds._acReleased = btnUpgradeAvailableSound;
			}
		}
		if (sceneShop._iLevelMultipl + 1 <  sceneShop._appController.GetConfigGame()._iMultiplCost.Length) {
			if ((sceneShop._iCoins - sceneShop._iCoinsTmp) < sceneShop._appController.GetConfigGame()._iMultiplCost[sceneShop._iLevelMultipl +1]) {
				btnClaimMultiplicator._sounds._acPressed = btnUpgradeUnavailableSound;
				btnClaimMultiplicator._sounds._acReleased = btnUpgradeUnavailableSound;
			} else {
				btnClaimMultiplicator._sounds._acPressed = btnUpgradeAvailableSound;
				btnClaimMultiplicator._sounds._acReleased = btnUpgradeAvailableSound;
			}
		}
		if (sceneShop._iLevelMagnet + 1 < sceneShop._appController.GetConfigGame()._iMagnetCost.Length) {
			if ((sceneShop._iCoins - sceneShop._iCoinsTmp) < sceneShop._appController.GetConfigGame()._iMagnetCost[sceneShop._iLevelMagnet + 1]) {
				btnClaimMagnet._sounds._acPressed = btnUpgradeUnavailableSound;
				btnClaimMagnet._sounds._acReleased = btnUpgradeUnavailableSound;
			} else {
				btnClaimMagnet._sounds._acPressed = btnUpgradeAvailableSound;
				btnClaimMagnet._sounds._acReleased = btnUpgradeAvailableSound;
			}
		}
	}

	public void setTK2DcameraHeight() {
		float aspect = (float)Screen.width / Screen.height;
		Debug.Log("Aspect: " + aspect);

		// 1024x768 gives 1.33, so 770; 1920x1080 gives 1.78, so 640.
		if (aspect < 1.4) {
			tk2dCamera.nativeResolutionHeight = 770;
		} else {
			tk2dCamera.nativeResolutionHeight = 640;
		}
	}


}
