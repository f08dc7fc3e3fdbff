/*
 * Battlefield view that builds two child objects, a castle view and a military view, each
 * initialised with its sub-model of ModelBattlefield, and then passes battle-wide commands to the
 * views beneath them. GameOver, Flee, the life count and the room lookup all search the children
 * of those two objects with GetComponentsInChildren, so they act on whatever ViewUnit or ViewRoom
 * objects are parented there at the time of the call. Init must run before the other public
 * methods, since they read _objCastle and _objMilitary.
 */
using Core.MVC;
using UnityEngine;

public class ViewBattlefield : View
{
    private GameObject _objCastle;
    private GameObject _objMilitary;

    public override void Init(Model model)
    {
        base.Init(model);

        InitCastle();
        InitMilitary();
    }

    private void InitCastle()
    {
        _objCastle = new GameObject("Castle");
        ViewCastle viewCastle = _objCastle.AddComponent<ViewCastle>();
        // Parenting under the battlefield keeps both subtrees inside this view's hierarchy.
        viewCastle.transform.parent = this.transform;
        // The model given to Init must be a ModelBattlefield, or this cast throws.
        viewCastle.Init(((ModelBattlefield)_myModel).modelCastle);
    }

    private void InitMilitary()
    {
        _objMilitary = new GameObject("Military");
        ViewMilitary viewMilitary = _objMilitary.AddComponent<ViewMilitary>();
        viewMilitary.transform.parent = this.transform;
        viewMilitary.Init(((ModelBattlefield)_myModel).modelMilitary);
    }

    public void GameOver()
    {
        ViewMilitary viewMilitary = _objMilitary.GetComponent<ViewMilitary>();
        if (null == viewMilitary)
        {
            // Returning here also skips the castle's units below.
            return;
        }
        ViewUnit[] viewUnits = viewMilitary.gameObject.GetComponentsInChildren<ViewUnit>();
        foreach (var item in viewUnits)
        {
            item.GameOver();
        }

        ViewCastle viewCastle = _objCastle.GetComponent<ViewCastle>();
        if (null == viewCastle)
        {
            return;
        }
        // Units created by the castle view are its children, so they get GameOver as well.
        viewUnits = viewCastle.gameObject.GetComponentsInChildren<ViewUnit>();
        foreach (var item in viewUnits)
        {
            item.GameOver();
        }
    }

    public void Flee(Vector3 pos)
    {
        ViewMilitary viewMilitary = _objMilitary.GetComponent<ViewMilitary>();
        if (null == viewMilitary)
        {
            return;
        }
        ViewUnit[] viewUnits = viewMilitary.gameObject.GetComponentsInChildren<ViewUnit>();
        foreach (var item in viewUnits)
        {
            // Only units under the military object are told to flee; castle units are not.
            item.Flee(pos);
        }
    }

    public int GetMilitaryLifeCount(string unitId)
    {
        int curCount = 0;
        ViewMilitary viewMilitary = _objMilitary.GetComponent<ViewMilitary>();

        if (null == viewMilitary)
        {
            return curCount;
        }

        ViewUnit[] viewUnits = viewMilitary.gameObject.GetComponentsInChildren<ViewUnit>();
        foreach (var item in viewUnits)
        {
            // Children whose model is not a ModelUnit are skipped rather than counted.
            if (null == item.MyModel as ModelUnit)
            {
                continue;
            }

            // With three units whose UnitID are "a", "a" and "b", asking for "a" returns 2.
            if ((item.MyModel as ModelUnit).UnitID.Equals(unitId))
            {
                ++curCount;
            }
        }

        return curCount;
    }

    public Vector3 GetCastlePos(string id)
    {
        ViewCastle viewCastle = _objCastle.GetComponent<ViewCastle>();

        if (null == viewCastle)
        {
            // Vector3.zero also stands for "not found", so a room at the origin looks the same as
            // a missing one.
            return Vector3.zero;
        }

        ViewRoom[] viewRooms = viewCastle.gameObject.GetComponentsInChildren<ViewRoom>();
        foreach (var item in viewRooms)
        {
            if (null == item.MyModel as ModelRoom)
            {
                continue;
            }

            // The first room whose ID matches wins; later matches are ignored.
            if ((item.MyModel as ModelRoom).GetRoomID.Equals(id))
            {
                return item.gameObject.transform.position;
            }
        }

        return Vector3.zero;
    }

    public void ShowNonemptyGridAround(float time)
    {
        ViewCastle viewCastle = _objCastle.GetComponent<ViewCastle>();

        if (null == viewCastle)
        {
            return;
        }

        // The castle view ignores this call while indicators from an earlier call are still
        // showing.
        viewCastle.ShowNonemptyGridAround(time);
    }
}
