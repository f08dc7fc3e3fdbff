/*
 * Binds a UILabel to one model attribute so that each change writes its first value into the
 * label's text.
 */
using UnityEngine;
using System;
using Core.MVC;

/// <summary>
/// 数值绑定脚本
/// </summary>
public class ViewBindFieldInfo : View
{
    private UILabel _selfLable;
    
    public static void BindLabelToModel(UILabel label, Model model, Enum Attribute)
    {
        // A label that already has this component is left as it is, so binding it a second time
        // does nothing.
        if (label.gameObject.GetComponent<ViewBindFieldInfo>() == null)
        {
            ViewBindFieldInfo viewInfo = label.gameObject.AddComponent<ViewBindFieldInfo>();
            viewInfo.Init(model);

            viewInfo._selfLable = label;
            viewInfo.BindModel(Attribute, viewInfo.PropChange);
        }
    }

    private void PropChange(params System.Object[] obj)
    {
        _selfLable.text = obj[0].ToString();
    }
}
