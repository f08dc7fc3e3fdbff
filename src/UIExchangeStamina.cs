/*
 * Pop-up window that shows a stamina-for-diamond offer and scales in and out with a TweenScale.
 * The caller fills in both amounts with InitInfo and supplies the confirm action with
 * SetBtnCallBack. Both must be called after InitWindowOnAwake, because they use the children it
 * looks up. The close button hides the window through UIManager.
 */
#region using

using Core.MVC;
using UnityEngine;
using Core.Windows;
using Core.Utilities;
using System;

#endregion using

public class UIExchangeStamina : UIBaseWindow, IWindowAnimation
{
    private GameObject _btnClose;
    private GameObject _btnSure;
    private TweenScale _twScale;
    private UILabel _diamond;
    private UILabel _stamina;

    public override void InitWindowOnAwake()
    {
        base.InitWindowOnAwake();
        InitWindowData();
        windowID = WindowID.WindowID_StaminaExchange;

        _btnClose = GameUtility.FindDeepChild(this.gameObject, "Close").gameObject;
        _btnSure = GameUtility.FindDeepChild(this.gameObject, "BtnSure").gameObject;
        _diamond = GameUtility.FindDeepChild<UILabel>(this.gameObject, "message/diamondCount");
        _stamina = GameUtility.FindDeepChild<UILabel>(this.gameObject, "message/staminaCount");
        UIEventListener.Get(_btnClose).onClick = delegate(GameObject a)
        {
            UIManager.GetInstance().HideWindow(windowID);
        };
    }

    public override void InitWindowData()
    {
        base.InitWindowData();

        windowData.windowType = UIWindowType.PopUp;
        windowData.showMode = UIWindowShowMode.DoNothing;
        windowData.colliderMode = UIWindowColliderMode.WithBg;
    }
    public void InitInfo(int stamina,int diamond)
    {
        _diamond.text = diamond.ToString();
        _stamina.text = stamina.ToString();
    }
    public void SetBtnCallBack(UIEventListener.VoidDelegate callback)
    {
        // Assigning onClick replaces any earlier handler, so only the latest callback runs.
        UIEventListener.Get(_btnSure).onClick = callback;
    }
    public override void ShowWindow(object data = null)
    {
        base.ShowWindow(data);
        // IsLock is cleared only when the scale-in tween finishes.
        EnterAnimation(delegate()
        {
            IsLock = false;
        });
    }

    public override void HideWindow(Action action = null)
    {
        // The object is deactivated and the action run only after the reverse tween finishes.
        QuitAnimation(delegate() { NGUITools.SetActive(gameObject, false);if (action != null) action(); });
    }

    public void EnterAnimation(EventDelegate.Callback onComplete)
    {
        // The TweenScale is looked up on first use and cached for both directions.
        if (_twScale == null)
        {
            _twScale = gameObject.GetComponent<TweenScale>();
        }

        _twScale.PlayForward();
        // EventDelegate.Set replaces the finish list, so only the callback of the latest play is
        // kept.
        EventDelegate.Set(_twScale.onFinished, onComplete);
    }

    public void QuitAnimation(EventDelegate.Callback onComplete)
    {
        if (_twScale == null)
        {
            _twScale = gameObject.GetComponent<TweenScale>();
        }
        _twScale.PlayReverse();
        EventDelegate.Set(_twScale.onFinished, onComplete);
    }

    public void ResetAnimation()
    {
        // Does nothing if neither animation has run yet.
        if (_twScale != null)
        {
            _twScale.ResetToBeginning();
        }
    }
}
