/*
 * A destructible building piece with life, defense and a material, which reports damage,
 * destruction, collapse and freezing to its views through Refresh. Its destroy callback runs once,
 * when the block first stops existing by losing all life or by collapsing.
 */
using UnityEngine;
using Core.MVC;
using System;

public class ModelBlock : Model
{
    public int maxLife;
    public int crtLife;
    public float collapseTime;
    protected bool _isExist = false;
    private Action _actionDestory;
    private int _mDefens;
    private string _materials;

    public void Init(int life, float collapseTime, int defens, string materials, Action actionDestory)
    {
        maxLife = life;
        crtLife = life;
        _isExist = true;
        this.collapseTime = collapseTime;
        _actionDestory = actionDestory;
        _mDefens = defens;
        _materials = materials;
    }

    public string GetMaterials
    {
        get
        {
            return _materials;
        }
    }

    public virtual void GetAttack(int demage)
    {
        if (crtLife <= 0) return;
        //最终伤害计算，最小为1
        demage -= _mDefens;
        // Defense is subtracted first and the result floored at 1, so every hit costs life: 10
        // damage against 12 defense deals 1.
        if (demage < 1) demage = 1;
        crtLife -= demage;
        if (crtLife < 0)
        {
            crtLife = 0;
        }
        Refresh(BlockEvents.GetAttack, crtLife);

        if (crtLife == 0)
        {
            // _isExist keeps the destroy event and callback from running a second time if Collapse
            // already ran.
            if (_isExist)
            {
                _isExist = false;
                Refresh(BlockEvents.BeDestory);
                if (_actionDestory != null) _actionDestory();
            }
        }
    }

    public virtual void Collapse()
    {
        if (_isExist)
        {
            _isExist = false;
            Refresh(BlockEvents.Collapse);
            if (_actionDestory != null) _actionDestory();
        }
    }

    /// <summary>
    /// 降低当前防御，造成减速结冰效果
    /// </summary>
    /// <param name="percent"></param>
    public virtual void Frozen(float percent, float time)
    {
        // Defense drops by the truncated percentage of itself and never goes below 0: defense 10
        // at 0.25 loses 2, leaving 8.
        this._mDefens -= (int)(_mDefens * percent);
        if (_mDefens < 0)
        {
            _mDefens = 0;
        }
        Refresh(BlockEvents.BeFrozen, time);
    }
}
