using System;
using System.Collections.Generic;
using Core.MVC;

/// <summary>
/// Starts and releases the controllers by group. Group 0 holds the controllers that are live
/// the whole time; the others are started for a battle and released after it: group 1 for a
/// story level, group 5 for an activity, with the same controllers, and group 4 for the intro,
/// whose script drops the troops; group 3 is the castle editor's.
/// </summary>
public class ManagerController
{
	private static ManagerController _instance;

	private static Type[] _battle = new Type[] { typeof(CtrAttackIDChange), typeof(CtrScreenBeClick), typeof(CtrGameOver), typeof(CtrSpoilsChange), typeof(CtrUnitAttack), typeof(CtrUnitBeAttacked), typeof(CtrUnitPunchAttack), typeof(CtrMissileExplode) };

	private Dictionary<int, Type[]> _groups = new Dictionary<int, Type[]>();

	private Dictionary<int, List<Controller>> _live = new Dictionary<int, List<Controller>>();

	private ManagerController()
	{
		_groups.Add(0, new Type[] { typeof(CtrScreenChange), typeof(CtrEnterLevel), typeof(CtrUILogic), typeof(CtrExitGame), typeof(CtrGuidance) });
		_groups.Add(1, _battle);
		_groups.Add(3, new Type[] { typeof(CtrEdit) });
		_groups.Add(4, new Type[] { typeof(CtrGamePreview), typeof(CtrSpoilsChange), typeof(CtrUnitAttack), typeof(CtrUnitBeAttacked), typeof(CtrUnitPunchAttack), typeof(CtrMissileExplode) });
		_groups.Add(5, _battle);
	}

	public static ManagerController Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = new ManagerController();
			}
			return _instance;
		}
	}

	/// <summary>
	/// Makes the group's controllers anew, resets them and registers their handlers; a group that
	/// is already live is released first.
	/// </summary>
	public void InitCTR(int group)
	{
		ReleaseCTR(group);
		Type[] types;
		if (!_groups.TryGetValue(group, out types))
		{
			return;
		}
		List<Controller> controllers = new List<Controller>();
		foreach (Type type in types)
		{
			Controller controller = (Controller)Activator.CreateInstance(type);
			controller.Init();
			controller.RegistEventHandle();
			controllers.Add(controller);
		}
		_live[group] = controllers;
	}

	public void ReleaseCTR(int group)
	{
		List<Controller> controllers;
		if (_live.TryGetValue(group, out controllers))
		{
			foreach (Controller controller in controllers)
			{
				controller.RemoveEventHandlers();
			}
			_live.Remove(group);
		}
	}
}
