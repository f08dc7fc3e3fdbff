/*
 * Popup window that shows the material, gold and diamond amounts for an exchange and plays a scale
 * tween when it opens and closes. InitWindowOnAwake finds the child widgets and wires the close
 * button. The caller then fills the labels through InitInfo and supplies the confirm action
 * through SetBtnCallBack. ShowWindow and HideWindow keep IsLock set while the tween on the
 * "Center" object plays forward or in reverse, and clear it in the tween's finish callback.
 */
using System;
using UnityEngine;
using Core.MVC;

/// <summary>
///钻石兑换面板
/// </summary>
public class UIDiamondExchange : UIBaseWindow,IWindowAnimation
{
    GameObject _objAnimation;
    /// <summary>
    /// Fetched from _objAnimation the first time an enter or quit animation runs.
    /// </summary>
    TweenScale _twScale;

    private UILabel _stuffCount;
    private UILabel _goldCount;
    private UISprite _stuffIcon;
    private UILabel _diamondCount;
    private GameObject _btnClose;
    private GameObject _btnSure;
    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        InitWindowData();
        windowID = WindowID.WindowID_DiamondExchange;
        _objAnimation = GameUtility.FindDeepChild(gameObject, "Center").gameObject;
        _stuffCount = GameUtility.FindDeepChild<UILabel>(gameObject, "Center/Stuff/count");
        _stuffIcon = GameUtility.FindDeepChild<UISprite>(gameObject, "Center/Stuff/icon");
        _goldCount = GameUtility.FindDeepChild<UILabel>(gameObject, "Center/Gold/count");
        _btnClose = GameUtility.FindDeepChild(gameObject, "Center/Btns/Close").gameObject;
        _btnSure = GameUtility.FindDeepChild(gameObject, "Center/Btns/LeftBtn").gameObject;
        _diamondCount = GameUtility.FindDeepChild<UILabel>(gameObject, "Center/Diamond/count");

        UIEventListener.Get(_btnClose).onClick = delegate(GameObject a)
        {
            UIManager.GetInstance().HideWindow(windowID);
        };
    }
    public void SetBtnCallBack(UIEventListener.VoidDelegate callback)
    {
        // Replaces any earlier handler, so only the latest callback fires. _btnSure is only
        // assigned in InitWindowOnAwake, so this must be called after that.
        UIEventListener.Get(_btnSure).onClick = callback;
    }
    /// <param name="stuffCount">材料数目</param>
    /// <param name="goldCount">金币数目</param>
    /// <param name="diamondCount">需要的钻石数目</param>
    public void InitInfo(int stuffCount, int goldCount,int diamondCount,string stuffIcon)
    {
        // Negative material or gold counts are shown as "0", for example -3 shows "0". The diamond
        // count is shown as given.
        _stuffCount.text = stuffCount<0?"0":stuffCount.ToString();
        _goldCount.text = goldCount<0?"0":goldCount.ToString();
        _diamondCount.text = diamondCount.ToString();
        _stuffIcon.spriteName = stuffIcon;
    }
    public override void InitWindowData()
    {
        base.InitWindowData();
        windowData.windowType = UIWindowType.PopUp;
        windowData.showMode = UIWindowShowMode.DoNothing;
        windowData.colliderMode = UIWindowColliderMode.WithBg;
    }
    public override void ShowWindow(object data = null)
    {
        NGUITools.SetActive(gameObject, true);
        IsLock = true;
        // The window stays locked until the forward tween finishes.
        EnterAnimation(delegate()
        {
            IsLock = false;
        });
    }
    public override void HideWindow(Action onComplete)
    {
        IsLock = true;
        // Deactivation and the caller's onComplete are deferred until the reverse tween ends, so
        // the closing animation is still visible.
        QuitAnimation(delegate()
        {
            IsLock = false;
            NGUITools.SetActive(gameObject, false);
            if (onComplete != null)
            {
                onComplete();
            }
        });
    }
    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        if (_twScale == null)
        {
            _twScale = _objAnimation.GetComponent<TweenScale>();
        }
        _twScale.PlayForward();
        // EventDelegate.Set replaces any earlier finish callbacks, so a show that follows a hide
        // does not also run the hide's completion.
        EventDelegate.Set(_twScale.onFinished, onComplete);
    }
    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        if (_twScale == null)
        {
            _twScale = _objAnimation.GetComponent<TweenScale>();
        }
        _twScale.PlayReverse();
        EventDelegate.Set(_twScale.onFinished, onComplete);
    }
    public void ResetAnimation()
    {
        if (_twScale != null)
        {
            // If no animation has played yet, _twScale is still null and nothing is reset.
            _twScale.ResetToBeginning();
        }
    }
}
