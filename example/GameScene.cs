/*
 * Builds the example's scene by hand. Every component is added and wired under a root that stays
 * inactive, so no Awake or OnEnable runs on half-set fields. The root is then activated once,
 * which wakes every component under an active branch. The managers branch holds the ad components,
 * the UI branch holds the consent panel and credit store, and the missions branch holds the slot,
 * the manager and the instantiater. Objects under the inactive Prefabs child never wake and serve
 * only as templates.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does Unity's part for the game's scene, which is not written: builds what the scene would hold, with its fields
/// set while it is inactive, then activates it so that Unity's messages run.
/// </summary>
public class GameScene
{
	public ManagerAds managerAds;
	public AdmobAdsController admobAdsController;
	public CoppaPanel coppaPanel;
	public GUIWdCreditStoreController creditStore;
	public MissionInstantiater missionInstantiater;
	public MissionsManager missionsManager;

	/// <summary>The id of the mission that the scene's slot holds.</summary>
	public const int SLOT_MISSION_ID = 6;

	public static GameScene Build()
	{
		GameScene scene = new GameScene();
		GameObject root = new GameObject( "Scene" );
		// AddComponent wakes a component only when its object is active in the hierarchy, so
		// nothing under root wakes yet.
		root.SetActive( false );
		// Prefabs are assets, not in the scene: they stay under an inactive object.
		GameObject prefabs = Child( root , "Prefabs" );
		prefabs.SetActive( false );

		GameObject managers = Child( root , "Managers" );
		scene.managerAds = managers.AddComponent<ManagerAds>();
		scene.admobAdsController = managers.AddComponent<AdmobAdsController>();
		scene.admobAdsController.BANNER_ID = "banner-ad-unit";
		scene.admobAdsController.INTERSTITIAL_ID = "interstitial-ad-unit";
		scene.admobAdsController.REWARDED_ID = "rewarded-ad-unit";
		scene.managerAds.admobAdsController = scene.admobAdsController;
		scene.managerAds.customAdsController = managers.AddComponent<CustomAdsController>();
		GameObject popUp = Child( prefabs , "PnInterstitialPurchase" );
		popUp.AddComponent<GUIWdCustomAds>();
		scene.managerAds.customAdsController.pnInterstitialPurchase = popUp;
		Child( root , "AutoLoad" ).AddComponent<AutoLoad>();

		GameObject uiRoot = Child( root , "UI Root" );
		uiRoot.AddComponent<UIRoot>();
		GameObject camera = Child( uiRoot , "Camera" );
		camera.AddComponent<UICamera>();
		GameObject panel = Child( camera , "CoppaPanel" );
		GameObject widget = Child( panel , "Widget" );
		widget.SetActive( false );
		scene.coppaPanel = panel.AddComponent<CoppaPanel>();
		scene.coppaPanel.widget = widget.AddComponent<UIWidget>();
		GameObject store = Child( camera , "WdCreditStore" );
		// The store and its reward object start hidden, so their components wake only when the
		// store is shown.
		store.SetActive( false );
		scene.creditStore = store.AddComponent<GUIWdCreditStoreController>();
		scene.creditStore.goReward = Child( store , "Reward" );
		scene.creditStore.goReward.SetActive( false );

		GameObject missions = Child( root , "Missions" );
		scene.missionsManager = missions.AddComponent<MissionsManager>();
		GameObject slot = Child( missions , "MissionSlot0" );
		scene.missionsManager.missionSlots = new[] { slot.AddComponent<MissionSlot>() };
		// This is the slot's default mission id; a slot with saved data gets this replaced in
		// MissionsManager.Init.
		scene.missionsManager.missionSlots[0].missionSlotData = new MissionSlotData { missionId = SLOT_MISSION_ID };
		scene.missionInstantiater = missions.AddComponent<MissionInstantiater>();
		GameObject missionPrefab = Child( prefabs , "Mission" );
		// One prefab object carries every concrete Mission subclass found in Mission's assembly.
		foreach( System.Type type in typeof( Mission ).Assembly.GetTypes().Where( t => t.IsSubclassOf( typeof( Mission ) ) && !t.IsAbstract ) )
		{
			missionPrefab.AddComponent( type );
		}
		foreach( FieldInfo field in typeof( MissionInstantiater ).GetFields() )
		{
			// Public fields whose names start with "prefab" get the mission prefab; each other
			// field gets a new child of Missions named after the field.
			field.SetValue( scene.missionInstantiater , field.Name.StartsWith( "prefab" ) ? missionPrefab : Child( missions , field.Name ) );
		}

		// Activation wakes the components branch by branch and skips inactive branches such as
		// Prefabs, the widget and the store.
		root.SetActive( true );
		return scene;
	}

	static GameObject Child( GameObject parent , string name )
	{
		GameObject go = new GameObject( name );
		go.transform.SetParent( parent.transform );
		return go;
	}
}
