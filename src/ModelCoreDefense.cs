/*
 * The core block of a defense building, carrying its attack interval, search radius, indicator
 * type, attack height and bullet model; InitDefense sets these after the block's own Init.
 */
using UnityEngine;
using Core.CSV;

public class ModelCoreDefense : ModelBlock
{

    public float attackInterval;

    public float searchRadius;

    public ModelBullet modelBullet;

    public int indicatorType;

    public int attackHeight;

    public void InitDefense(float interval, float radius, string bulletID, 
        int indicator, int height)
    {
        attackInterval = interval;
        searchRadius = radius;
        indicatorType = indicator;
        attackHeight = height;
        modelBullet = new ModelBullet();
        modelBullet.Init(bulletID);
    }
}
