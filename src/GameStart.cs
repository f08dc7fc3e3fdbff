using Core.Asset;
using Core.CSV;
using Core.MVC;
using UnityEngine;

/// <summary>
/// The start of the game, in the first scene: it makes the window manager and the controllers
/// that are always live, loads the tables, makes the managers and the payment receiver, starts
/// the device SDK and shows the main menu, or on a new save (no level unlocked yet) plays the
/// intro. When the first scene is entered again, the game is already running and this does
/// nothing.
/// </summary>
public class GameStart : MonoBehaviour
{
	/// <summary>
	/// The castle of the intro.
	/// </summary>
	public const string PreviewMapID = "100";

	void Awake()
	{
		if (UIManager.GetInstance() != null)
		{
			Destroy(gameObject);
			return;
		}
		InitGame();
		if (PlayerPrefs.HasKey("AC_Small_Level"))
		{
			UIManager.GetInstance().ShowWindow(WindowID.WindowID_MainMenu);
			return;
		}
		// The intro ends on the level map, past the main menu's Start that fills the stamina on a
		// first entry, so a new save is given it here.
		PlayerPrefs.SetInt(((int)ShopItemID.ShopItem_Stamina).ToString(), StaminaConfig.Instance().getInt("max"));
		ModelBattlefield.Instance.Init(PreviewMapID);
		ManagerController.Instance.InitCTR(4);
		NotifyManager.RaiseEvent(EventTypes.ChangeSceneBegin, SceneNames.ScenePreview, string.Empty);
	}

	/// <summary>
	/// What every scene needs of the running game; a scene that is started by itself (the castle
	/// editor, in the engine's editor) calls it too.
	/// </summary>
	public static void InitGame()
	{
		GameObject uiRoot = new GameObject("UI Root");
		uiRoot.layer = 5;
		uiRoot.AddComponent<UIManager>();
		ManagerController.Instance.InitCTR(0);

		CSVManager.GetInstance().Load<TemplateCastleMap>();
		CSVManager.GetInstance().Load<TemplateRoom>();
		CSVManager.GetInstance().Load<TemplateDefense>();
		CSVManager.GetInstance().Load<TemplateBullet>();
		CSVManager.GetInstance().Load<TemplateMissile>();
		CSVManager.GetInstance().Load<TemplateShop>();
		CSVManager.GetInstance().Load<TemplateMoney>();
		CSVManager.GetInstance().Load<TemplateEditRoom>();

		LevelManager levelManager = ToolSingleton<LevelManager>.Instance;
		ManagerGameState gameState = ToolSingleton<ManagerGameState>.Instance;
		ManagerAudio audio = ToolSingleton<ManagerAudio>.Instance;
		AssetPrefabFactory factory = ToolSingleton<AssetPrefabFactory>.Instance;

		GameObject msg = new GameObject("Msg");
		DontDestroyOnLoad(msg);
		msg.AddComponent<Msg>();

		CallDeviceAPI.GetInStance().Initialization();
		CallDeviceAPI.GetInStance().LoginGame();
	}
}
