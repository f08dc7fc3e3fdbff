/*
 * Loads a missile's stats and prefab name from its TemplateMissile row and fixes its flight
 * endpoints. Every missile starts from the same fixed point and heads for the requested position
 * with z dropped. ModelMilitary uses these two points to test reachability.
 */
using UnityEngine;
using Core.CSV;
using Core.MVC;

public class ModelMissile : Model
{
    public enum MissileType
    {
        MT_Begin,
        MT_Attack,
        MT_Frozen,
    }

    public int damage;

    public int radius;

    public int width;

    public int height;

    private string _prefabName;

    private Vector3 _initPos;

    private Vector3 _targetPos;

    public MissileType _type;

    public float _param;

    public void Init(string id, Vector3 pos)
    {
        _initPos = new Vector3(12.08f, 1.45f);
        _targetPos = new Vector3(pos.x, pos.y);
        TemplateMissile temp = CSVManager.GetInstance().GetData<TemplateMissile>(id);
        _prefabName = temp.prefab;
        damage = temp.ATK;
        radius = temp.radius;
        width = temp.width;
        height = temp.height;
        _type = (MissileType)temp.type;
        _param = temp.param;
    }

    public Vector3 InitPos
    {
        get { return _initPos; }
    }

    public Vector3 TargetPos
    {
        get { return _targetPos; }
    }

    public string PrefabPath
    {
        get { return "Missile/Prefab/" + _prefabName; }
    }

    public string EffectPath
    {
        // The effect prefab is the missile prefab name with Effect appended, in the same folder.
        get { return "Missile/Prefab/" + _prefabName + "Effect"; }
    }
}
