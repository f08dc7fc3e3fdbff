/*
 * Drives one button on the level select screen. Setting Level shows either the number, stars and
 * VIP mark of an opened level or a lock. A click sends the player to a message, to the unlock
 * conditions window or into the level itself. Progress comes from LevelManager.ActiveLevel and
 * from PlayerPrefs, where a level's stars are stored under its zero-based index.
 */
using UnityEngine;
using Core.MVC;

public class UIItemLevel : MonoBehaviour
{
    public UILabel LevelLabel;
	public UISprite LockSprite;
	public GameObject[] starArray;
	public GameObject vip;
    public GameObject Unlock;

	private int mLevel;
    public int Level
    {
        get
        {
            return mLevel;
        }
        set
        {
            mLevel = value;
            // Levels up to and including ActiveLevel are open; Level is zero-based, so level 0 is
            // labelled 1.
            if (ToolSingleton<LevelManager>.Instance.ActiveLevel >= value)
            {
                LevelLabel.gameObject.SetActive(true);
                LockSprite.gameObject.SetActive(false);
                LevelLabel.text = (value + 1).ToString();

	            int starCount = PlayerPrefs.GetInt(mLevel.ToString(), 0);
                SetCount(starCount);

	            int key = mLevel + 1;
	            // The VIP flag key for level 4 is "60005".
	            key += 60000;
				int count = PlayerPrefs.GetInt(key.ToString());
	            vip.SetActive(count > 0);
                if (Unlock)
                {
                    Unlock.SetActive(false);
                }
            }
            else
            {
                LevelLabel.gameObject.SetActive(false);
                LockSprite.gameObject.SetActive(true);
                // Hides the whole star group through the first star's parent.
                starArray[0].transform.parent.gameObject.SetActive(false);
                vip.SetActive(false);
                if (Unlock)
                {
                    Unlock.SetActive(true);
                }
            }
        }
    }

    public void OnLevelItemClick()
    {
        // The selection is recorded even when the click is then refused.
        ToolSingleton<LevelManager>.Instance.SelSmallLevel = mLevel;
		
        //解锁
        if (ToolSingleton<LevelManager>.Instance.ActiveLevel < mLevel)
        {
            // A level more than one past ActiveLevel gets one message and the next level gets
            // another; both offer only a cancel button that closes the box.
            if (ToolSingleton<LevelManager>.Instance.ActiveLevel < mLevel - 1)
            {
                UIManager.GetInstance().ShowMessageBox("前一关尚未通关","取消",
                    delegate(GameObject a) { UIManager.GetInstance().CloseMessageBox(null); });
            }
            else
            {
                UIManager.GetInstance().ShowMessageBox("本关尚未解锁，请选择其他关卡","取消",
                    delegate(GameObject a) { UIManager.GetInstance().CloseMessageBox(null); });
            }
            return;
        }

        //战
        if (ToolSingleton<LevelManager>.Instance.ActiveLevel == mLevel && !ToolSingleton<LevelManager>.Instance.UnlockCondition(mLevel + 1000))
        {
            ShowWindowData data = new ShowWindowData();
            data.data = mLevel + 1000;
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_LevelLock,data);
            return;
        }

        NotifyManager.RaiseEvent(EventTypes.EnterLevel, mLevel + 1000);
    }

    public void SetCount(int count)
    {
         // Shows the first count of the three stars. starArray needs at least three entries, and a
         // count of three or more shows all of them.
         starArray[0].transform.parent.gameObject.SetActive(true); 
        for (int i = 0; i < 3;++i )
        {
            if (i < count)
            {
                starArray[i].SetActive(true);
            }
            else
            {
                starArray[i].SetActive(false);
            }
        }
    }

}
