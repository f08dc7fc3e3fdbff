using Core.CSV;
using Core.MVC;
using UnityEngine;

/// <summary>
/// The castle editor's scene script. It sets the editor up (the game itself when the scene was
/// started alone, the castle model and its view, the editor's controllers, the editor window with
/// an icon a building) and turns touches on the castle into editor events: a touch selects the
/// building under it, moving it drags the building, letting go ends the drag, and a touch held
/// still deletes the building.
/// </summary>
public class ManagerCastleEdit : MonoBehaviour
{
	public float deleteTime = 0.5f;

	private Vector3 _downWorld;
	private Vector3 _downScreen;
	private float _downTime;
	private bool _moved;
	private bool _deleted;
	private GameObject _window;

	void Awake()
	{
		if (UIManager.GetInstance() == null)
		{
			GameStart.InitGame();
		}
		ModelEditCastle.Instance.Init();
		GameObject view = new GameObject("ViewEditCastle");
		view.AddComponent<ViewEditCastle>().Init(ModelEditCastle.Instance);
		ManagerController.Instance.InitCTR(3);

		_window = (GameObject)Instantiate(Resources.Load(ConstantFolds.FOLD_INTERFACE + "UIEditScene"));
		_window.name = "UIEditScene";
		_window.transform.SetParent(UIManager.GetInstance().GetTargetRoot(UIWindowType.Normal), false);
		UIGrid icons = GameUtility.FindDeepChild<UIGrid>(_window, "BuildingMenu");
		GameObject iconPrefab = (GameObject)Resources.Load(ConstantFolds.FOLD_INTERFACE + "BuildingIcon");
		foreach (TemplateEditRoom room in CSVManager.GetInstance().GetCsv<TemplateEditRoom>().Values)
		{
			GameObject icon = NGUITools.AddChild(icons.gameObject, iconPrefab);
			icon.name = room.id;
			icon.GetComponent<UISprite>().spriteName = room.icon;
			UIEventListener.Get(icon).onClick = delegate(GameObject obj)
			{
				NotifyManager.RaiseEvent(EditorEvents.ClickBuildingIcon, obj.name);
			};
		}
		icons.Reposition();
	}

	void Update()
	{
		Vector3 screen = Input.mousePosition;
		if (Input.GetMouseButtonDown(0))
		{
			_downScreen = screen;
			_downWorld = screen.ToScenePos();
			_downTime = Time.realtimeSinceStartup;
			_moved = false;
			_deleted = false;
			NotifyManager.RaiseEvent(EditorEvents.EditSelectBuiding, _downWorld);
		}
		else if (Input.GetMouseButton(0) && !_deleted)
		{
			_moved = _moved || screen != _downScreen;
			if (_moved)
			{
				NotifyManager.RaiseEvent(EditorEvents.EditDragBuiding, screen.ToScenePos() - _downWorld, screen - _downScreen);
			}
			else if (Time.realtimeSinceStartup - _downTime >= deleteTime)
			{
				_deleted = true;
				NotifyManager.RaiseEvent(EditorEvents.EditDeleteBuiding, _downWorld);
			}
		}
		if (Input.GetMouseButtonUp(0))
		{
			NotifyManager.RaiseEvent(EditorEvents.EditDragEnd);
		}
	}

	/// <summary>
	/// The window hangs under the window root, which outlives the scene, so it goes with it here.
	/// </summary>
	void OnDestroy()
	{
		ManagerController.Instance.ReleaseCTR(3);
		Destroy(_window);
	}
}
