/*
 * Castle view that, on Init, takes a prefab from the asset factory for each room, defence building
 * and unit in the ModelCastle, parents it here and initialises its view with that item, then has
 * the battlefield grid update its monitored cells. ShowNonemptyGridAround places a short-lived
 * indicator at each grid position and refuses repeat calls until the given time has passed.
 */
using Core.MVC;
using UnityEngine;
using Core.Asset;

public class ViewCastle : View
{
    private bool _isShow;

    public override void Init(Model model)
    {
        base.Init(model);
        _isShow = false;

        (model as ModelCastle).modelRoomList.ApplyAllItem(item =>
        {
            GameObject roomObj = AssetPrefabFactory.Instance.GetAsset(item.prefabPath);
            roomObj.transform.parent = this.transform;
            ViewRoom viewRoom = roomObj.GetComponent<ViewRoom>();
            viewRoom.Init(item);
        });

        (model as ModelCastle).modelDefenseList.ApplyAllItem(item =>
        {
            GameObject buildingObj = AssetPrefabFactory.Instance.GetAsset(item.prefabPath);
            buildingObj.transform.parent = this.transform;
            ViewBuilding viewBuilding = buildingObj.GetComponent<ViewBuilding>();
            viewBuilding.Init(item);
        });

        (model as ModelCastle).modelMilitoryList.ApplyAllItem(item =>
        {
            GameObject unitObj = AssetPrefabFactory.Instance.GetAsset(item.PrefabPath);
            unitObj.transform.parent = this.transform;
            ViewUnit viewUnit = unitObj.GetComponent<ViewUnit>();
            viewUnit.Init(item);
        });

        // Runs after every room, building and unit has been placed.
        ModelBattlefield.Instance.modelGrid.UpdateMonitorGrid();
    }

    public void ShowNonemptyGridAround(float time)
    {
        if (_isShow)
        {
            return;
        }

        ModelBattlefield.Instance.modelGrid.GetIsNonemptyGridAroundAll().ApplyAllItem(item =>
        {
            GameObject indicator = AssetPrefabFactory.Instance.GetAsset("Indicator/Prefab/NonemptyGridAround");
            indicator.transform.parent = this.transform;
            // item.Value is the indicator's position; each indicator is handed back to the factory
            // after time seconds.
            indicator.transform.position = item.Value;
            AssetPrefabFactory.Instance.ReclaimAsset("Indicator/Prefab/NonemptyGridAround", indicator, time);
        });

        _isShow = true;
        // Hiding only clears the flag; the indicators go away through the reclaim scheduled above.
        Invoke("HideNonemptyGridAround", time);
    }

    private void HideNonemptyGridAround()
    {
        _isShow = false;
        CancelInvoke("HideNonemptyGridAround");
    }
}
