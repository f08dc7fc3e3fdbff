/*
 * Holds one unit's combat stats, loaded from the TemplateMilitary row for the unit's saved level,
 * and turns hits and status effects into events for its view. Damage is applied here, while repel,
 * slow and stop are only passed on as events.
 */
using System.Globalization;
using Core.MVC;
using UnityEngine;

public class ModelUnit : Model
{
    public Vector3 initPosition;
    public ModelBullet modelBullet;
    public float attackInterval;
    public float moveSpeed;
    public float attackRange;
    public bool isAlive;
    public int _maxLife;
    public int _life;
    public int lowDamage;
    public int highDamage;
    private int defens;

    private string _prefabName;

    private string mUnitId;

    public void Init(string id, Vector3 pos)
    {
        initPosition = pos;
        // Level is read from PlayerPrefs under id + "level", defaults to 1 and selects group row
        // level - 1.
        int level = PlayerPrefs.GetInt(id+"level", 1);
        string[] temp = TemplateMilitary.Instance().getDataByGroup(int.Parse(id), level - 1);
        // A short row returns early, leaving isAlive false and UnitID null.
        if (temp.Length < TemplateMilitary.Instance().keynum())
            return;

        mUnitId = id;
        _prefabName = temp[TemplateMilitary.Instance().getTypeNum("prefab")];
        lowDamage = int.Parse(temp[TemplateMilitary.Instance().getTypeNum("ATKMin")]);
        highDamage = int.Parse(temp[TemplateMilitary.Instance().getTypeNum("ATKMax")]);
        // Invariant culture makes decimal points parse the same whatever the device locale.
        attackRange = float.Parse(temp[TemplateMilitary.Instance().getTypeNum("range")], CultureInfo.InvariantCulture);
        isAlive = true;
        _life = _maxLife = int.Parse(temp[TemplateMilitary.Instance().getTypeNum("life")]);
        attackInterval = float.Parse(temp[TemplateMilitary.Instance().getTypeNum("attackInterval")], CultureInfo.InvariantCulture);
        moveSpeed = float.Parse(temp[TemplateMilitary.Instance().getTypeNum("moveSpeed")], CultureInfo.InvariantCulture);
        defens = int.Parse(temp[TemplateMilitary.Instance().getTypeNum("defens")]);
        string bulletID = temp[TemplateMilitary.Instance().getTypeNum("bulletID")];
        // A bullet id of "0" means the unit gets no bullet model.
        if(bulletID != "0")
        {
            modelBullet = new ModelBullet();
            modelBullet.Init(bulletID);
        }
    }

    public string PrefabPath
    {
        get { return "Military/Prefab/"+_prefabName; }
    }

    public void GetAttack(int damage)
    {
		// Defence is subtracted, but at least 1 damage always lands: 30 against defence 12 deals
		// 18, and 5 deals 1. Dead units are not skipped here, so callers check isAlive first.
		damage -= defens;
		if (damage < 1) {
						damage = 1;
				}
        _life -= damage;
        if(_life <= 0)
        {
            _life = 0;
            isAlive = false;
            //只有死亡才会触发这个事件，死亡由ViewMilitory监听
            Refresh(UnitEvents.Die, new object[]{damage});
        }
        // This is sent after Die, so the view also gets the final 0 life.
        Refresh(UnitEvents.GetAttack,new object[]{_life,_maxLife});
    }

    public void Repel(float distance, int direction)
    {
        Refresh(UnitEvents.Repel, new object[] { distance, direction });
    }

    public void SubAttackSpeed(int percent, float time)
    {
        Refresh(UnitEvents.SubAttackSpeed, new object[] { percent, time });
    }

    public void StopMove(float time)
    {
        Refresh(UnitEvents.StopMove, new object[] { time });
    }

    public string UnitID
    {
        get { return mUnitId; }
    }
}
