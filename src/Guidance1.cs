/*
 * Runs a four-step guidance overlay over the game screen, and ShowWindow opens step one. Its
 * button leads to SecondStep, which clones the scene's MilitoryList into this window and wires
 * only the clone's first child to BtnClick. That click forwards the selection to the UIGame window
 * and moves to ThirdStep, which clones the description label. The third button leads to FourStep,
 * which clones the StartGame button; clicking the clone starts the game and hides this window.
 * HideWindow destroys the list and start-button clones and opens Guidance2.
 */
using UnityEngine;
using System;
using Core.MVC;

public class Guidance1 : UIBaseWindow {

    private GameObject firstBtn;
    private GameObject secondObj;
    private GameObject thirdObj;
    private GameObject fourObj;

    Transform militoryListCopy;
    Transform startGameCopy;
    Transform selectUI;
    Transform labelCopy;

    private GameObject thirdBtn;

	#region interface
	public override void InitWindowOnAwake ()
	{
		windowID = WindowID.WindowID_Guidance1;
		base.InitWindowOnAwake ();
		this.InitWindowData();
        selectUI = GameUtility.FindDeepChild(gameObject,"BottomLeft/SelectUI");

		firstBtn = GameUtility.FindDeepChild(gameObject, "Right/First/Button").gameObject;
		secondObj = GameUtility.FindDeepChild(gameObject, "BottomLeft/Second").gameObject;
		thirdObj = GameUtility.FindDeepChild(gameObject, "BottomLeft/Third").gameObject;
		fourObj = GameUtility.FindDeepChild(gameObject, "BottomRight/Four").gameObject;

		thirdBtn = GameUtility.FindDeepChild(gameObject, "BottomLeft/Third/Button").gameObject;

		UIEventListener.Get(firstBtn).onClick = (GameObject a) => { SecondStep(); };
		UIEventListener.Get(thirdBtn).onClick = (GameObject a) => { FourStep(); };
	}
	
	public override void InitWindowData ()
	{
		base.InitWindowData ();
		windowData.windowType = UIWindowType.Fixed;
		windowData.showMode = UIWindowShowMode.DoNothing;
		windowData.colliderMode = UIWindowColliderMode.WithBg;
	}
	
	public override void ShowWindow (object data = null)
	{
		base.ShowWindow (data);

		FirstStep();
	}
	
	public override void HideWindow (System.Action action = null)
	{
		base.HideWindow (action);

		// Expects SecondStep and FourStep to have run, because those steps create the two clones
		// destroyed here.
		GameObject.DestroyObject(militoryListCopy.gameObject);
        GameObject.DestroyObject(startGameCopy.gameObject);

        UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance2);
	}

    #endregion

    void FirstStep()
    {
        secondObj.SetActive(false);
		thirdObj.SetActive(false);
		fourObj.SetActive(false);
        firstBtn.transform.parent.gameObject.SetActive(true);
    }
	void SecondStep()
    {
		secondObj.SetActive(true);
		firstBtn.transform.parent.gameObject.SetActive(false);
		
		//从场景中获取view对象
		Transform sourceItems = GameObject.Find("BottomLeft/SelectUI/MilitoryList").transform;
		
		//克隆一份view对象，这样当克隆的对象操作报错时不会影响原对象
		militoryListCopy = (Transform)GameObject.Instantiate(sourceItems);
		
		// Parenting the copy to the original's parent first makes the copied local values
		// reproduce the original's placement. Reparenting to this window afterwards keeps that
		// world pose, so the copy sits exactly over the original.
		militoryListCopy.parent = sourceItems.parent;
		militoryListCopy.localPosition = sourceItems.localPosition;
		militoryListCopy.localRotation = sourceItems.localRotation;
		militoryListCopy.localScale = sourceItems.localScale;
		
		militoryListCopy.parent = this.transform;
		
		
		//子物体列表在原对象下面的位置
		for(int li = 0; li < militoryListCopy.childCount; ++li)
		{
			// Stops after index 0, so only the first list item gets a listener.
			if (li > 0)
				break;

			Transform trans = militoryListCopy.GetChild(li);
			AttackSelect sourceItem = sourceItems.GetChild(li).gameObject.GetComponent<AttackSelect>();

            UIBtnListener btnListener = UIBtnListener.Get(trans.gameObject);
            // The id is read from the original item's AttackSelect and is later passed to BtnClick
            // as param.
            btnListener.SetClickListener(BtnClick, sourceItem.GetId());
		}
	}

    void BtnClick(GameObject obj, int param)
    {
        AttackSelect select = obj.GetComponent<AttackSelect>();
        select.Selected(true);

		UIGame uiGame = (UIGame)UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Game);
        // Forwards the same object and id to the game window's selection handler before advancing
        // to step three.
        uiGame._attackItemSelect.BtnClick(obj,param);

		ThirdStep();
    }

	void ThirdStep()
	{
		secondObj.SetActive(false);
		thirdObj.SetActive(true);

		//从场景中获取view对象
		Transform describe = GameObject.Find("BottomLeft/SelectUI/describe").transform;

		//克隆一份view对象，这样当克隆的对象操作报错时不会影响原对象
		labelCopy = (Transform)GameObject.Instantiate(describe);
        
		labelCopy.parent = describe.parent;
		labelCopy.localPosition = describe.localPosition;
		labelCopy.localRotation = describe.localRotation;
		labelCopy.localScale =  describe.localScale;

		// Unlike the list copy, the label clone goes under the SelectUI node found in this window,
		// after the same parent-then-copy placement.
		labelCopy.parent = selectUI;
    }

	void FourStep()
	{
		thirdObj.SetActive(false);
		fourObj.SetActive(true);

        GameObject.DestroyObject(labelCopy.gameObject);
		
		GameObject sourceStartGameObj = GameObject.Find("BottomRight/StartGame");
		startGameCopy = (Transform)GameObject.Instantiate(sourceStartGameObj.transform);
		startGameCopy.parent = sourceStartGameObj.transform.parent;
		startGameCopy.localPosition = sourceStartGameObj.transform.localPosition;
		startGameCopy.localRotation = sourceStartGameObj.transform.localRotation;
		startGameCopy.localScale = sourceStartGameObj.transform.localScale;
		startGameCopy.parent = this.transform;
		
		// Clicking the clone starts the game through the UIGame window, then asks UIManager to
		// hide this guidance window.
		UIEventListener.Get(startGameCopy.gameObject).onClick = (GameObject a) =>{ 
            UIGame uiGame = (UIGame)UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Game);
            uiGame.StartGame();
            UIManager.GetInstance().HideWindow(WindowID.WindowID_Guidance1);
		};
	}
}
