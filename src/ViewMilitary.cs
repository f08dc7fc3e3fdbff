/*
 * Military view that spawns unit and missile views in response to model events. Init binds the
 * CreateUnit and CreateMissile events, then instantiates the launcher prefab at a fixed position
 * and loops its idle animation. Each CreateUnit event takes a pooled unit view from the asset
 * factory and initialises it with the model clone; each CreateMissile plays the launcher's attack
 * animation and spawns the missile view after a short delay.
 */
using Core.Asset;
using Core.MVC;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 剧情战斗中被经营中的军队视图
/// </summary>
public class ViewMilitary : View
{
	private SkeletonAnimation missileLuncher;

    public override void Init(Core.MVC.Model model)
    {
        base.Init(model);

        BindEventHandler();

		// The launcher is loaded straight from Resources rather than through the asset factory.
		GameObject missileMachine = Object.Instantiate(Resources.Load("Military/Prefab/zhujue")) as GameObject;
        missileMachine.transform.parent = this.transform;
		missileMachine.transform.position = new Vector3(12, 0);
		missileLuncher = missileMachine.GetComponentInChildren<SkeletonAnimation>();
		// missileLuncher must be set here before any CreateMissile event, since FireMissile uses
		// it.
		missileLuncher.state.AddAnimation(0, "idle", true, 0);
    }

    private void BindEventHandler()
    {
        BindModel(MilitaryEvents.CreateUnit, CreateUnit);
		BindModel(MilitaryEvents.CreateMissile, CreateMissile);
    }

    private void CreateUnit(System.Object[] objs)
    {
        ModelUnit modelClone = objs[0] as ModelUnit;
        // The unit prefab path comes from the cloned model, and the view is parented here so
        // battlefield-wide searches find it.
        GameObject objView = AssetPrefabFactory.Instance.GetAsset(modelClone.PrefabPath);
        objView.transform.parent = this.transform;
        ViewUnit viewUnit = objView.GetComponent<ViewUnit>();
        viewUnit.Init(modelClone);
    }

	private void CreateMissile(System.Object[] objs)
	{
		StartCoroutine(FireMissile(objs[0] as ModelMissile));
	}


	IEnumerator FireMissile(ModelMissile missile)
	{
		missileLuncher.state.SetAnimation(0, "attack", false);
		// Queued after the one-shot attack so the launcher goes back to looping idle.
		missileLuncher.state.AddAnimation(0, "idle", true, 1f);
		// The missile is spawned 0.2666 seconds after the attack animation starts.
		yield return new WaitForSeconds(0.2666f);
		GameObject view = AssetPrefabFactory.Instance.GetAsset(missile.PrefabPath);
		// Unlike unit views, the missile view is not parented under this view.
		view.GetComponent<ViewMissile>().Init(missile);
	}

    //协程需要调用方式
    IEnumerator StartCreateUnit(ModelUnit model)
    {
        GameObject objView = AssetPrefabFactory.Instance.GetAsset(model.PrefabPath);
        objView.transform.parent = this.transform;
        ViewUnit viewUnit = objView.GetComponent<ViewUnit>();
        viewUnit.Init(model);

        yield return new WaitForEndOfFrame();
    }
}
