/*
 * Shows tutorial windows in response to game events, chosen mostly by level number. StartGame and
 * SelectMilitary take the level from the first argument and act only when a battlefield manager
 * exists and that level is not below LevelManager.ActiveLevel, so replaying an earlier level shows
 * nothing. Each case picks a guidance window and sometimes fills in its text, icon or a military
 * id. The remaining handlers move windows that are already open to their next step: missile and
 * drag hints on level 6 and 8, upgrade guidance for military 10010001, a one-off activity guide
 * and the level-10 result guide.
 */
using Core.MVC;
using UnityEngine;

public class CtrGuidance : Controller
{
    public CtrGuidance()
    {
    }

    public override void RegistEventHandle()
    {
        base.AddEventHandler(EventTypes.StartGame, new NotifyManager.StandardDelegate(this.StartGameHandler));
        base.AddEventHandler(EventTypes.SelectMilitary, new NotifyManager.StandardDelegate(this.SelectMilitaryHandler));
        base.AddEventHandler(EventTypes.MissileExplode, new NotifyManager.StandardDelegate(this.MissileExplodeHandler));
        base.AddEventHandler(EventTypes.MilitaryUpgrade, new NotifyManager.StandardDelegate(this.MilitaryUpgradeHandler));
        base.AddEventHandler(EventTypes.MilitaryUpgradeSucceed, new NotifyManager.StandardDelegate(this.MilitaryUpgradeSucceedHandler));
        base.AddEventHandler(EventTypes.ActivityGuidance, new NotifyManager.StandardDelegate(this.ActivityGuidanceHandler));
        base.AddEventHandler(EventTypes.ShowGameResult, new NotifyManager.StandardDelegate(this.ShowGameResultHandler));
        base.AddEventHandler(EventTypes.MouseStateChange, new NotifyManager.StandardDelegate(this.MouseStateChangeHandler));
    }

    private void StartGameHandler(params object[] objs)
    {
        // Guidance belongs to the battle scene; with no battlefield manager the handler leaves at
        // once.
        if (ManagerBattlefield.Instance == null)
        {
            return;
        }
        // The first argument must be a boxed int. With ActiveLevel at 4, levels 1 to 3 return here
        // and level 4 or higher goes on to the switch.
        int level = (int)objs[0];
        if (level < ToolSingleton<LevelManager>.Instance.ActiveLevel)
        {
            return;
        }
        // Levels with no case, such as 7 and 9, show nothing.
        switch (level)
        {
        case 1:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance7, null);
            UIGuidance7 level1Window = UIManager.GetInstance().GetGameWindowScript<UIGuidance7>(WindowID.WindowID_Guidance7);
            // The text tells the player that any blank spot outside the red area can take troops,
            // and the grid call below goes with it.
            level1Window.SetWindowText("除了红色区域，其他的空白地方都可以放兵哦。");
            ManagerBattlefield.Instance.ShowNonemptyGridAround(10f);
            break;
        case 2:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance6, null);
            break;
        case 3:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance7, null);
            UIGuidance7 level3Window = UIManager.GetInstance().GetGameWindowScript<UIGuidance7>(WindowID.WindowID_Guidance7);
            // Levels 3 to 5 reuse the same text window and only swap its tactic hint.
            level3Window.SetWindowText("在银矿旁集中释放大量的士兵，在银矿完全崩塌时上方的弩炮台也会崩塌。");
            break;
        case 4:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance7, null);
            UIGuidance7 level4Window = UIManager.GetInstance().GetGameWindowScript<UIGuidance7>(WindowID.WindowID_Guidance7);
            level4Window.SetWindowText("从两边银矿放下等量的士兵进行攻击，在银矿完全摧毁后，上方的建筑也会倒塌。");
            break;
        case 5:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance7, null);
            UIGuidance7 level5Window = UIManager.GetInstance().GetGameWindowScript<UIGuidance7>(WindowID.WindowID_Guidance7);
            level5Window.SetWindowText("在一边重炮旁放下大量近战士兵，在同一边银矿旁放下远程士兵，这是战术！");
            break;
        case 6:
            {
                // The count under PlayerPrefs key "40000" must be at least 2; a missing key reads
                // as 0, so no window appears.
                int missileCount = PlayerPrefs.GetInt("40000");
                if (missileCount > 1)
                {
                    UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance5, null);
                }
                break;
            }
        case 8:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance15, null);
            break;
        case 10:
            // Level 10 makes the grid call first and then opens its own window.
            ManagerBattlefield.Instance.ShowNonemptyGridAround(10f);
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance12, null);
            break;
        }
    }

    private void SelectMilitaryHandler(params object[] objs)
    {
        if (ManagerBattlefield.Instance == null)
        {
            return;
        }
        int level = (int)objs[0];
        if (level < ToolSingleton<LevelManager>.Instance.ActiveLevel)
        {
            return;
        }
        // This switch has its own level list; level 0 appears only here and not under StartGame.
        switch (level)
        {
        case 0:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance1, null);
            break;
        case 1:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance3, null);
            break;
        case 2:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance4, null);
            break;
        case 5:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance8, null);
            break;
        case 6:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance9, null);
            // Guidance9 windows pair an icon name with a tower description; the script is fetched
            // right after ShowWindow so it can be filled in.
            UIGuidance9 level6Window = UIManager.GetInstance().GetGameWindowScript<UIGuidance9>(WindowID.WindowID_Guidance9);
            level6Window.SetIconAndText("UI_Icon_7", "无敌墙：无法破坏的最强之盾，别浪费兵力去攻击它了。");
            break;
        case 9:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance9, null);
            UIGuidance9 level9Window = UIManager.GetInstance().GetGameWindowScript<UIGuidance9>(WindowID.WindowID_Guidance9);
            level9Window.SetIconAndText("UI_Icon_3", "高射炮：超远程攻击型炮台，攻击相对于弩炮较弱，游戏中点击该炮塔可显示其攻击范");
            break;
        case 10:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance11, null);
            UIGuidance11 level10Window = UIManager.GetInstance().GetGameWindowScript<UIGuidance11>(WindowID.WindowID_Guidance11);
            // Guidance11 windows announce a military id; the ids rise from 10010004 at level 10 to
            // 10010008 at level 40.
            level10Window.NewMilitary(10010004);
            break;
        case 15:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance11, null);
            UIGuidance11 level15Window = UIManager.GetInstance().GetGameWindowScript<UIGuidance11>(WindowID.WindowID_Guidance11);
            level15Window.NewMilitary(10010005);
            break;
        case 18:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance9, null);
            UIGuidance9 level18Window = UIManager.GetInstance().GetGameWindowScript<UIGuidance9>(WindowID.WindowID_Guidance9);
            level18Window.SetIconAndText("UI_Icon_6", "炸弹房：范围群体攻击，游戏中点击该塔可显示其攻击范围。");
            break;
        case 20:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance11, null);
            UIGuidance11 level20Window = UIManager.GetInstance().GetGameWindowScript<UIGuidance11>(WindowID.WindowID_Guidance11);
            level20Window.NewMilitary(10010006);
            break;
        case 21:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance9, null);
            UIGuidance9 level21Window = UIManager.GetInstance().GetGameWindowScript<UIGuidance9>(WindowID.WindowID_Guidance9);
            level21Window.SetIconAndText("UI_Icon_8", "左右龙卷风塔：左右方群体攻击，可击退群体士兵，低伤害，游戏中点击该塔可显示其攻击范围");
            break;
        case 25:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance9, null);
            UIGuidance9 level25Window = UIManager.GetInstance().GetGameWindowScript<UIGuidance9>(WindowID.WindowID_Guidance9);
            level25Window.SetIconAndText("UI_Icon_2", "喷火塔：左右方群体攻击，超高伤害，游戏中点击该塔可显示其攻击范围。");
            break;
        case 30:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance11, null);
            UIGuidance11 level30Window = UIManager.GetInstance().GetGameWindowScript<UIGuidance11>(WindowID.WindowID_Guidance11);
            level30Window.NewMilitary(10010007);
            break;
        case 40:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance11, null);
            UIGuidance11 level40Window = UIManager.GetInstance().GetGameWindowScript<UIGuidance11>(WindowID.WindowID_Guidance11);
            level40Window.NewMilitary(10010008);
            break;
        case 44:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance9, null);
            UIGuidance9 level44Window = UIManager.GetInstance().GetGameWindowScript<UIGuidance9>(WindowID.WindowID_Guidance9);
            level44Window.SetIconAndText("UI_Icon_9", "冷冻塔：在游戏中可降低萌兵的攻击速度。");
            break;
        // Case order has no effect in a switch, so level 34 matches the same way even though it is
        // listed after 44.
        case 34:
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance9, null);
            UIGuidance9 level34Window = UIManager.GetInstance().GetGameWindowScript<UIGuidance9>(WindowID.WindowID_Guidance9);
            level34Window.SetIconAndText("UI_Icon_4", "毒液塔：在游戏中可麻痹萌兵一段时间，使萌兵无法攻击。");
            break;
        }
    }

    private void MissileExplodeHandler(params object[] objs)
    {
        if (ManagerBattlefield.Instance == null)
        {
            return;
        }
        // Acts only while the selected level and ActiveLevel are both 6, the level whose StartGame
        // case may open the Guidance5 window.
        if (ToolSingleton<LevelManager>.Instance.SelSmallLevel == 6 && ToolSingleton<LevelManager>.Instance.ActiveLevel == 6)
        {
            UIGuidance5 gameWindowScript = UIManager.GetInstance().GetGameWindowScript<UIGuidance5>(WindowID.WindowID_Guidance5);
            // The Unity object check is false when the window was never opened or has been
            // destroyed, so those cases are skipped.
            if (gameWindowScript)
            {
                gameWindowScript.ShowThird();
            }
        }
    }

    private void MilitaryUpgradeHandler(params object[] objs)
    {
        int militaryId = (int)objs[0];
        // Only military 10010001 has upgrade guidance.
        if (militaryId != 10010001)
        {
            return;
        }
        int unlockLevel = TemplateMilitary.Instance().getInt(militaryId, 0, "unlock");
        // Skipped while ActiveLevel + 1 is below the template's unlock level; with an unlock level
        // of 5, ActiveLevel must be at least 4.
        if (ToolSingleton<LevelManager>.Instance.ActiveLevel + 1 < unlockLevel)
        {
            return;
        }
        // The stored level is read from the id followed by "level" and defaults to 1; the guide
        // opens only at level 1.
        int militaryLevel = PlayerPrefs.GetInt(militaryId + "level", 1);
        if (militaryLevel > 1)
        {
            return;
        }
        UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance10, null);
    }

    private void MilitaryUpgradeSucceedHandler(params object[] objs)
    {
        int militaryId = (int)objs[0];
        if (militaryId != 10010001)
        {
            return;
        }
        int unlockLevel = TemplateMilitary.Instance().getInt(militaryId, 0, "unlock");
        if (ToolSingleton<LevelManager>.Instance.ActiveLevel + 1 < unlockLevel)
        {
            return;
        }
        int militaryLevel = PlayerPrefs.GetInt(militaryId + "level", 1);
        // Here a stored level of 1 or 2 is accepted, one step higher than the opening check above,
        // so a level of 2 still reaches the next step.
        if (militaryLevel > 2)
        {
            return;
        }
        // Only a Guidance10 window that is still open is moved on; otherwise nothing happens.
        UIGuidance10 gameWindowScript = (UIGuidance10)UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Guidance10);
        if (gameWindowScript == null)
        {
            return;
        }
        gameWindowScript.ThirdStep();
    }

    private void ActivityGuidanceHandler(params object[] objs)
    {
        // Any value above 0 under "ActivityGuidance" turns this guide off.
        if (PlayerPrefs.GetInt("ActivityGuidance", 0) > 0)
        {
            return;
        }
        int step = (int)objs[0];
        UIGuidance13 gameWindowScript = (UIGuidance13)UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Guidance13);
        // The first event opens the window and returns whatever its step; later events move it to
        // its second step only when the step is ST_Select.
        if (gameWindowScript == null)
        {
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance13, null);
            return;
        }
        if (gameWindowScript && step == (int)ActivityGuidanceType.ST_Select)
        {
            gameWindowScript.SecondStep();
        }
    }

    private void ShowGameResultHandler(params object[] objs)
    {
        int result = (int)objs[0];
        // Only at ActiveLevel 10: result 1 runs the first step, 2 the second, and any other value
        // shows the window with no step.
        if (ToolSingleton<LevelManager>.Instance.ActiveLevel == 10)
        {
            // The cast takes the window returned by ShowWindow as UIGuidance14, so that call must
            // return the new script.
            UIGuidance14 gameWindowScript = (UIGuidance14)UIManager.GetInstance().ShowWindow(WindowID.WindowID_Guidance14, null);
            if (result == 1)
            {
                gameWindowScript.FirstStep();
            }
            else if (result == 2)
            {
                gameWindowScript.SecondStep();
            }
        }
    }

    private void MouseStateChangeHandler(params object[] objs)
    {
        // Only drag state changes matter here; the second argument is a bool saying whether the
        // drag is active.
        if ((int)objs[0] != (int)MouseState.Drag)
        {
            return;
        }
        bool isActive = (bool)objs[1];
        // Like the missile hint, the drag hint acts only when the selected level and ActiveLevel
        // are both 8, the level whose StartGame case opens Guidance15.
        if (ToolSingleton<LevelManager>.Instance.SelSmallLevel == 8 && ToolSingleton<LevelManager>.Instance.ActiveLevel == 8)
        {
            UIGuidance15 gameWindowScript = UIManager.GetInstance().GetGameWindowScript<UIGuidance15>(WindowID.WindowID_Guidance15);
            // The hint is gone once it has been closed.
            if (gameWindowScript != null)
                gameWindowScript.UpdateStep(isActive);
        }
    }
}
