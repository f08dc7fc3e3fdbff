/*
 * Handles the MissileExplode event, where objs[0] is the impact point and objs[1] the
 * ModelMissile. A missile with a positive radius uses a sphere query for defending units and a
 * circle of grid cells. Otherwise a horizontal raycast, then a vertical one, hits at most one
 * unit, and a width-by-height rectangle of cells is collected. Units are damaged or frozen
 * according to the missile type. Blocks found in the cells are deduplicated through a dictionary,
 * so each block is affected once per explosion.
 */
using UnityEngine;
using System.Collections.Generic;

public class CtrMissileExplode:Core.MVC.Controller
{
    override public void RegistEventHandle()
    {
        this.AddEventHandler(EventTypes.MissileExplode,MissileExplodeHandle);    
    }
    
    void MissileExplodeHandle(params object[] objs)
    {
        // The military model is notified before any damage is applied.
        ModelBattlefield.Instance.modelMilitary.MissileExplode();
        
        Vector3 point = (Vector3)objs[0];
        ModelMissile theMissile = (ModelMissile)objs[1];
        ModelGrid modelGrid = ModelBattlefield.Instance.modelGrid;
        List<SingleGridInfo> vRes = new List<SingleGridInfo>();
        if(theMissile.radius > 0)
        {           
            vRes = modelGrid.GetNonemptyGridAround(point,theMissile.radius);
            // Only colliders on the defending-unit layer are returned.
            Collider[] hitColliders = Physics.OverlapSphere(point, theMissile.radius, (int)Layers.DefensMilitary);
            foreach (var hitCollider in hitColliders)
            {
                // Colliders whose View model is not a ModelUnit are skipped.
                ModelUnit theUnit = hitCollider.gameObject.GetComponent<Core.MVC.View>().MyModel as ModelUnit;
                if(theUnit == null)
                    continue;
                if (theMissile._type == ModelMissile.MissileType.MT_Attack)
                {
                    theUnit.GetAttack(theMissile.damage);
					// UnitID is parsed as an int here; a non-numeric id throws FormatException.
					if (ConstantFun.IsBoss(int.Parse(theUnit.UnitID))) {
						UIGame gameWindow = (UIGame)UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Game);						
						gameWindow.UpdateHPBar(theUnit._life, theUnit._maxLife);
					}
				}
                else if (theMissile._type == ModelMissile.MissileType.MT_Frozen)
                {
                    theUnit.StopMove(theMissile._param);
                }
            }
        }
        else
        {
            vRes = modelGrid.GetNonemptyGrid(point, theMissile.width, theMissile.height);

            Debug.DrawLine(point + Vector3.left * theMissile.width, point - Vector3.left * theMissile.width);

            RaycastHit hit;
            // The horizontal ray starts at point minus width and runs 2*width to the right. The
            // vertical ray is tried only when the horizontal one misses, so at most one unit is
            // hit here, and it always takes damage through UnitGetAttack.
            if (Physics.Raycast(point + Vector3.left * theMissile.width, Vector3.right, out hit, theMissile.width * 2, (int)Layers.DefensMilitary))
            {
                ModelUnit theUnit = hit.transform.gameObject.GetComponent<Core.MVC.View>().MyModel as ModelUnit;
                ModelBattlefield.Instance.modelMilitary.UnitGetAttack(theUnit, theMissile.damage);
            }
            else if (Physics.Raycast(point + Vector3.up * theMissile.height, Vector3.down, out hit, theMissile.height * 2, (int)Layers.DefensMilitary))
            {
                ModelUnit theUnit = hit.transform.gameObject.GetComponent<Core.MVC.View>().MyModel as ModelUnit;
                ModelBattlefield.Instance.modelMilitary.UnitGetAttack(theUnit, theMissile.damage);
            }
            Debug.DrawLine(point + Vector3.up * theMissile.height, point - Vector3.up * theMissile.height);

        }


        if (vRes.Count != 0)
        {
            // 这里不这样做会导致 让不同的block收到攻击，同一帧里， 经过同一个block的次数不同，而受到不同的伤害值
            // 比如 两个block挨着，一颗子弹，打过来，这个block收到了两次攻击，另外一个block只收到了1次
            var blockDemages = new Dictionary<GridItemInfo, int>();
            // The first occurrence wins. A block that spans three of the collected cells is added
            // once, so it takes theMissile.damage once instead of three times.
            vRes.ApplyAllItem(item => item.ItemList.ApplyAllItem(gridInfo =>
            {
                if (!blockDemages.ContainsKey(gridInfo))
                {
                    blockDemages.Add(gridInfo, theMissile.damage);
                }
            
            }));

            if (theMissile._type == ModelMissile.MissileType.MT_Attack)
            {
                blockDemages.ApplyAllItem(item => (item.Key.ItemModel as ModelBlock).GetAttack(item.Value));
            }
            else if (theMissile._type == ModelMissile.MissileType.MT_Frozen)
            {
                // Frozen receives the damage value together with the missile's _param.
                blockDemages.ApplyAllItem(item => (item.Key.ItemModel as ModelBlock).Frozen(item.Value, theMissile._param));
            }
        }
    }
    
    
}
