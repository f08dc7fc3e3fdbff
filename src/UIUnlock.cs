/*
 * Runs a pop-up that shows a unit. SetIcon fills its icon, name, description and stats from
 * TemplateMilitary for a given id. The confirm button hides this window and opens the result
 * window. The share button captures a screenshot and calls the device share. ShareInfomation
 * builds a ShareSDK content table around that screenshot and opens the share menu, and
 * ShareResultHandler receives the outcome. The other handlers only log the results of auth, user
 * info, friends and token requests. Showing and hiding play a TweenScale, and IsLock is held while
 * the tween runs.
 */
using UnityEngine;
using System.Collections;
using Core.MVC;

public class UIUnlock :UIBaseWindow,IWindowAnimation
{
	private TweenScale _twScale;
	private UISprite _spIcon;
	private UILabel _lbName;
	private GameObject _button;
	private UILabel _description;
	private UILabel _attack;
	private UILabel _life;
	private UILabel _defence;
	/// <summary>
	/// Share button, wired in wake to a screenshot plus CallDeviceAPI.Share.
	/// </summary>
	private GameObject ShareButton;
	public override void InitWindowOnAwake ()
	{
		windowID=WindowID.WindowID_Unlock;
		base.InitWindowOnAwake ();
		InitWindowData();
		
		_spIcon=GameUtility.FindDeepChild<UISprite>(gameObject,"Icon");
		_lbName=GameUtility.FindDeepChild<UILabel>(gameObject,"mingzi/Label");
		_button=GameUtility.FindDeepChild(gameObject,"Button").gameObject;
		
		_description=GameUtility.FindDeepChild<UILabel>(gameObject,"Left/description");
		_attack=GameUtility.FindDeepChild<UILabel>(gameObject,"Left/attack/num");
		_life=GameUtility.FindDeepChild<UILabel>(gameObject,"Left/life/num");
		_defence=GameUtility.FindDeepChild<UILabel>(gameObject,"Left/defense/num");
		
		ShareButton = GameUtility.FindDeepChild(gameObject, "ShareButton").gameObject;
		
		// Hides this window before showing the result window.
		UIEventListener.Get(_button).onClick = (GameObject a) => {
			UIManager.GetInstance().HideWindow(WindowID.WindowID_Unlock,null);
			UIManager.GetInstance().ShowWindow(WindowID.WindowID_Result,null);
		};
		UIEventListener.Get(ShareButton).onClick = (GameObject a) => {
			// Relative file name. ShareInfomation looks for the file under persistentDataPath.
			Application.CaptureScreenshot("screen.png");
			CallDeviceAPI.GetInStance().Share();
			
		};	
		
	}
	public void ShareInfomation()
	{
		Debug.Log ("ShareInfomation!!!!!");
		
		// ShareSDK reads this table by its string keys.
		System.Collections.Hashtable content = new System.Collections.Hashtable();
		Debug.Log ("Hashtable实例化!!!!!");
		Application.CaptureScreenshot("screen.png");
		
		// Built from persistentDataPath and the same file name used for the capture.
		content["image"] = Application.persistentDataPath+"/screen.png";
		content["content"] ="最喜欢《天降萌兵》了，小伙伴们一起保卫家园，和萌兵并肩作战吧!!!";
		content["url"] = "http://file.liqucn.com/upload/2015/xiuxian/bydg16010t00.apk";
		content["siteUrl"] = "http://file.liqucn.com/upload/2015/xiuxian/bydg16010t00.apk";
		content["title"] = "《天降萌兵》";
		content["description"] = "test description";
		// The type is stored as a string, not as an int.
		content["type"] = System.Convert.ToString(2);
		content["site"] = "《天降萌兵》";
		
		// Wraps ShareResultHandler so the SDK can report success, failure or cancel.
		cn.sharesdk.unity3d.ShareResultEvent resultHandler = new cn.sharesdk.unity3d.ShareResultEvent(ShareResultHandler);
		
		// 100, 100 and the Up arrow set where the menu is placed.
		cn.sharesdk.unity3d.ShareSDK.showShareMenu(null, content, 100, 100, cn.sharesdk.unity3d.MenuArrowDirection.Up, resultHandler);
		Debug.Log ("ShareInformation分享内容生成!!!!!");
	}
	public override void InitWindowData ()
	{
		base.InitWindowData ();
		windowData.windowType = UIWindowType.PopUp;
		windowData.showMode = UIWindowShowMode.DoNothing;
		windowData.colliderMode = UIWindowColliderMode.WithBg;

	}
	
	public override void ShowWindow (object data = null)
	{
		base.ShowWindow (data);
		// Locked until the scale tween reports that it has finished.
		IsLock = true;
		EnterAnimation (()=>{
			IsLock=false;
		});
	}
		
	public override void HideWindow (System.Action action)
	{
		IsLock = true;
		QuitAnimation (() => {
			IsLock = false;
			NGUITools.SetActive (gameObject, false);
			if (action != null) {
				action ();
			}
		});
	}
	public void EnterAnimation (EventDelegate.Callback onComplete)
	{
		if (_twScale == null) {
			// Found on the root object itself, not among its children.
			_twScale = gameObject.GetComponent<TweenScale>();
		}
		_twScale.PlayForward ();
		EventDelegate.Set (_twScale.onFinished, onComplete);
	}

	public void QuitAnimation (EventDelegate.Callback onComplete)
	{
		if (_twScale == null) {
			_twScale = gameObject.GetComponent<TweenScale>();
		}
		_twScale.PlayReverse ();
		EventDelegate.Set (_twScale.onFinished, onComplete);
	}

	public void ResetAnimation ()
	{
		if (_twScale != null) {
			_twScale.ResetToBeginning ();
		}
	}
	public void SetIcon (string militaryId)
	{
		// The icon field gets "2" appended to it, so "hero" becomes the sprite "hero2".
		_spIcon.spriteName=TemplateMilitary.Instance().get(militaryId,0,"icon")+2;
		_lbName.text=TemplateMilitary.Instance().get(militaryId,0,"name");
		// "discription" and "defens" must match the table's column names as spelled.
		_description.text=TemplateMilitary.Instance().get(militaryId,0,"discription");
		
		_life.text=TemplateMilitary.Instance().get(militaryId,0,"life");
		_attack.text=TemplateMilitary.Instance().get(militaryId,0,"ATKMax");
		_defence.text=TemplateMilitary.Instance().get(militaryId,0,"defens");
	}
	
    /// <summary>
    /// 授权结果处理方法
    /// </summary>
    /// <param name="state">平台返回码</param>
    /// <param name="type">平台类型</param>
    /// <param name="error">错误信息</param>
    void AuthResultHandler(cn.sharesdk.unity3d.ResponseState state,cn.sharesdk.unity3d.PlatformType type, System.Collections.Hashtable error)
    {
        // States other than Success, Fail and Cancel print only this header.
        print(" =============== AuthResultHandler");
        if (state == cn.sharesdk.unity3d.ResponseState.Success)
        {
            print("success !");
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Fail)
        {
            // The error table is read only in the Fail branch. It must then contain error_code and
            // error_msg entries, or they print as empty.
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Cancel)
        {
            print("cancel !");
        }
    }
    /// <summary>
    /// 授权后用户资料回调方法
    /// </summary>
    /// <param name="state">平台返回码</param>
    /// <param name="type">平台类型</param>
    /// <param name="user">用户资料</param>
    /// <param name="error">错误信息</param>
    void GetUserInfoResultHandler(cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, System.Collections.Hashtable user, System.Collections.Hashtable error)
    {
        print(" =============== GetUserInfoResultHandler");
        if (state == cn.sharesdk.unity3d.ResponseState.Success)
        {
            print("get user result :");
            // MiniJSON turns the user table into text for the log.
            print(MiniJSON.jsonEncode(user));
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Cancel)
        {
            print("cancel !");
        }
    }
    /// <summary>
    /// 分享结果回调方法
	/// </summary>
	/// <param name="state">平台返回码</param>
    /// <param name="type">平台类型</param>
    /// <param name="shareInfo">分享内容 </param>
    /// <param name="error">错误信息</param>
    void ShareResultHandler (cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, System.Collections.Hashtable shareInfo,System.Collections.Hashtable error, bool end)
    {
        print(" =============== ShareResultHandler");
        if (state == cn.sharesdk.unity3d.ResponseState.Success)
        {
            print("share result :");
            // Logs the returned share table as JSON. The end flag isn't checked.
            print(MiniJSON.jsonEncode(shareInfo));

        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Cancel)
        {
            print("cancel !");
        }
    }

    /// <summary>
    /// 好友列表资料回调方法
    /// </summary>
    /// <param name="state">平台返回码</param>
    /// <param name="type">平台类型</param>
    /// <param name="friends">好友列表资料</param>
    /// <param name="error">错误信息</param>
    void GetFriendsResultHandler(cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, System.Collections.ArrayList friends, System.Collections.Hashtable error)
    {
        print(" =============== GetFriendsResultHandler");
        if (state == cn.sharesdk.unity3d.ResponseState.Success)
        {
            print("share result :");
            // Logs the friends list as JSON, under the same label the share handler uses.
            print(MiniJSON.jsonEncode(friends));
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Cancel)
        {
            print("cancel !");
        }
    }
  
	/// <summary>
	/// 令牌过期回调方法
	/// </summary>
	/// <param name="state">平台返回码</param>
	/// <param name="type">平台类型</param>
	/// <param name="credential">过期时的令牌</param>
	/// <param name="error">错误信息</param>
	void GetTokenResultHandler(cn.sharesdk.unity3d.ResponseState state, cn.sharesdk.unity3d.PlatformType type, System.Collections.Hashtable credential, System.Collections.Hashtable error)
    {
        print(" =============== GetTokenResultHandler");
        if (state == cn.sharesdk.unity3d.ResponseState.Success)
        {
            print("share result :");
            // Logs the returned credential table as JSON.
            print(MiniJSON.jsonEncode(credential));
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Fail)
        {
            print("fail! error code = " + error["error_code"] + "; error msg = " + error["error_msg"]);
        }
        else if (state == cn.sharesdk.unity3d.ResponseState.Cancel)
        {
            print("cancel !");
        }
    }
}
