/*
 * Groups the inspector references the shop scene needs: navigation and upgrade buttons, cost and
 * coin text, per-upgrade level indicator arrays, skin selection buttons, bookmark sprites with
 * their two colors, Spine skeletons for the three characters and notification badges. It holds no
 * logic; all behavior lives in the code that reads these fields.
 */
using System;
using UnityEngine;
using Spine.Unity;

[Serializable]
public class SceneShopComponents
{
    [Header("Scene Buttons")]
    public GameObject   _goBtnBack;

    public GameObject   _goBtnUpgradeMagnet;
    public GameObject   _goBtnUpgradeJetpack;
    public GameObject   _goBtnUpgradeMultiplicator;
    public GameObject   _goBtnUpgrades;
    public GameObject   _goBtnSkins;

    public GameObject   _goBtnSelectBoy;
    public GameObject   _goBtnSelectPanda;
    public GameObject   _goBtnSelectSkeleton;

    [Header("Scene Tables")]
    public GameObject   _goGrpTables;

    [Header("Scene Font")]
    public GameObject   _goFntTitle;
    public GameObject   _goFntEarnedCoins;
    public GameObject   _goFntCostMagnet;
    public GameObject   _goFntCostMultipl;
    public GameObject   _goFntCostJetpack;

    [Header("Upgrades Levels")]
    public GameObject[] _goLvlsMagnet;
    public GameObject[] _goLvlsMultipl;
    public GameObject[] _goLvlsJetpack;

    [Header("Skins")]
    public GameObject _goBtnBoy;
    public GameObject _goBtnPanda;
    public GameObject _goBtnSkeleton;

    [Header("Other")]
    public Animation    _animationOffer;

    //bookmark
	public tk2dSlicedSprite _tk2dBookmarkBoosters;
	public tk2dSlicedSprite _tk2dBookmarkSkins;

    [SerializeField]
    public EasyFontTextMesh _fntBookmarkBoosters;
    [SerializeField]
    public EasyFontTextMesh _fntBookmarkSkins;

    public Color _cBookmarkSelected;
    public Color _cBookmarkFree;

    public ChacracterController _scrCharacterController;
    /// <summary>
    /// Spine skeletons for the boy, panda and skeleton skins, matching the three select buttons
    /// above.
    /// </summary>
    public SkeletonAnimation    _spineBoy;
    public SkeletonAnimation    _spinePanda;
    public SkeletonAnimation    _spineSkeleton;

    public GameObject _goUpgradeNotification;
    public GameObject _goSkinNotification;

    public AchievementGamecotroller _scrAchievementController;
}
