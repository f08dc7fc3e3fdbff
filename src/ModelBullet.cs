/*
 * Bullet settings loaded by id from the TemplateBullet table, with the prefab path under
 * Bullet/Prefab.
 */
using Core.MVC;
using Core.CSV;
using UnityEngine;

public class ModelBullet : Model
{
    private string _prefabName;
    public float speed;
    public int damage;
    public int param1;
    public float param2;

    public string PrefabPath
    {
        get
        {
            return "Bullet/Prefab/" + _prefabName;
        }
    }

    public void Init(string id)
    {
        var bulletData = CSVManager.GetInstance().GetData<TemplateBullet>(id);
        // An unknown id leaves every field at its previous value.
        if (bulletData == null)
        {
            return;
        }
        _prefabName = bulletData.prefab;
        speed = bulletData.speed;
        damage = bulletData.damage;
        param1 = bulletData.param1;
        param2 = bulletData.param2;
    }
}
