/*
 * Scene-wide singleton that shows a range indicator for the selected tower. Awake clones the
 * circle, cone and rectangle indicator prefabs under itself and stores the instance that the
 * static SelectTower and ClearSelectedTower forward to. Selecting hides all three shapes, then
 * shows the one that matches the tower's indicatorType, sized from its search radius. Clearing
 * only stamps clearTime, and Update hides the indicator after more than a second. The static calls
 * need Awake to have run first.
 */
using UnityEngine;

public class IndicatorManager : MonoBehaviour
{
    /// <summary>
    /// Prefabs assigned in the inspector; Awake replaces each one with its instantiated clone.
    /// </summary>
    public Transform rangeIndicator;
    public Transform rangeIndicatorCone;
    public Transform rangeIndicatorRect;
    GameObject rangeIndicatorObj;
    GameObject rangeIndicatorConeObj;
    GameObject rangeIndicatorRectObj;

    private static IndicatorManager instance;

    public static IndicatorManager GetInstance()
    {
        return instance;
    }

    /// <summary>
    /// Together with clearTime, this forms a delayed clear that Update checks every frame.
    /// </summary>
    ViewBlock selectedTower = null;
    float clearTime = 0;

    void Awake()
    {
        instance = this;

        if (rangeIndicator)
        {
            rangeIndicator = (Transform)Instantiate(rangeIndicator);
            rangeIndicator.parent = transform;
            rangeIndicatorObj = rangeIndicator.gameObject;         
        }
        if (rangeIndicatorCone)
        {
            rangeIndicatorCone = (Transform)Instantiate(rangeIndicatorCone);
            rangeIndicatorCone.parent = transform;
            rangeIndicatorConeObj = rangeIndicatorCone.gameObject;
        }
        if (rangeIndicatorRect)
        {
            rangeIndicatorRect = (Transform)Instantiate(rangeIndicatorRect);
            rangeIndicatorRect.parent = transform;
            rangeIndicatorRectObj = rangeIndicatorRect.gameObject;
        }
        // The clone starts with clearTime set to now and no selected tower, so nothing is shown.
        ClearSelectedTower();
    }

    public static void ClearSelectedTower()
    {
        instance._ClearSelectedTower();
    }

    public void _ClearSelectedTower()
    {
        // Only records the time; Update does the hiding once more than one second has passed.
        clearTime = Time.time;
    }

    public static void SelectTower(ViewBlock tower)
    {
        instance._SelectTower(tower);
    }

    public void _SelectTower(ViewBlock tower)
    {
        _ClearSelectedTower();
        // The last tower's indicator goes, whatever its shape.
        rangeIndicatorObj.SetActive(false);
        rangeIndicatorConeObj.SetActive(false);
        rangeIndicatorRectObj.SetActive(false);
        if (tower == null)
        {
            return;
        }
        selectedTower = tower;

        // A time far in the future keeps Time.time - clearTime > 1 false, so the indicator stays
        // until ClearSelectedTower is called.
        clearTime = 1048575f;

        ModelCoreDefense defense = selectedTower.MyModel as ModelCoreDefense;
        float range = defense.searchRadius;
        if (defense.indicatorType == 1)
        {
            rangeIndicator.position = tower.firePos.position;
            // The scale is the diameter: a range of 3 gives 6 by 6.
            rangeIndicator.localScale = new Vector3(2 * range, 2 * range, 1);
            rangeIndicatorObj.SetActive(true);
        }
        else if (defense.indicatorType == 2)
        {
            rangeIndicatorCone.position = tower.firePos.position;
            rangeIndicatorCone.localScale = new Vector3(2 * range, 2 * range, 1);
            rangeIndicatorConeObj.SetActive(true);
        }
        else if (defense.indicatorType == 3 || defense.indicatorType == 4)
        {
            // Type 3 centres the rectangle at firePos x - range/2 and type 4 at x + range/2; for a
            // range of 4 and firePos x 10 that is 8 or 12. The height is attackHeight, and y and z
            // come from the tower's own transform.
            float dir = defense.indicatorType == 3 ? 1 : -1;
            rangeIndicatorRect.position = new Vector3(tower.firePos.position.x - range / 2 * dir, tower.transform.position.y, tower.transform.position.z);
            rangeIndicatorRect.localScale = new Vector3(range, defense.attackHeight, 1);
            rangeIndicatorRectObj.SetActive(true);
        }
    }

    /// <summary>
    /// 当扇形的角度发生变化时，界面显示的数据也会发生变化
    /// </summary>
    /// <param name="tower"></param>
    public static void TowerScanAngleChanged(ViewDefense tower)
    {
    }

    void Update()
    {
        if (selectedTower != null && Time.time - clearTime > 1)
        {
            selectedTower = null;
            rangeIndicatorObj.SetActive(false);
            rangeIndicatorConeObj.SetActive(false);
            rangeIndicatorRectObj.SetActive(false);
            // The clones are parented back under this manager.
            rangeIndicator.parent = this.transform;
            rangeIndicatorCone.parent = this.transform;
            rangeIndicatorRect.parent = this.transform;
        }
    }
}
