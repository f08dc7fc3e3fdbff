/*
 * Keeps the block's health bar hidden until a hit, then shows it with the health fraction and
 * hides it again after 5 seconds without hits or once health reaches zero.
 */
using UnityEngine;
using Core.MVC;
using Core.Asset;
using Core.Task;

public class ViewBlockLifebar : View
{
    float _maxLife;
    float _existTime;
    float _showTime;

    UISlider _blood;

    public override void Init(Model model)
    {
        base.Init(model);
        BindEventHandler();

        _maxLife = (model as ModelBlock).maxLife;
        _existTime = 5f;

        _blood = gameObject.GetComponentInChildren<UISlider>();
        _blood.value = 1;

        gameObject.SetActive(false);

    }

    private void Update()
    {
        if (Time.time - _showTime > _existTime)
        {
            gameObject.SetActive(false);
        }
    }

    private void GetAttackHandle(object[] objs)
    {
        gameObject.SetActive(true);
        _showTime = Time.time;

        int currHp = (int)objs[0];
        if(currHp <= 0)
        {
            gameObject.SetActive(false);
            return;
        }
        // The payload must be a boxed int; 30 health of a 120 maximum sets the slider to 0.25.
        _blood.value = currHp / _maxLife;
    }

    private void BindEventHandler()
    {
        BindModel(BlockEvents.GetAttack, GetAttackHandle);
    }
}
