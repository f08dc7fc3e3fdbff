/*
 * Turns screen input events into battlefield actions. A click, and a long press that reuses the
 * same handler, first gives way to the UI. It then selects a tower if a defence block was hit and
 * the current attack item is not a missile. Otherwise it converts the screen point to a world
 * position and deploys the current attack item there once the play-state checks pass. Guide clicks
 * deploy without any checks, and a mouse state of None clears the tower selection.
 */
using UnityEngine;

public class CtrScreenBeClick : Core.MVC.Controller
{
    public CtrScreenBeClick()
    {
    }
    
    override public void RegistEventHandle()
    {
        this.AddEventHandler(EventTypes.ClickMouse, ClickMouseHandle);
        this.AddEventHandler(EventTypes.LongPress, LongPresseHandle);
        this.AddEventHandler(EventTypes.GuideMouse, GuideMouseHandle);
        this.AddEventHandler(EventTypes.MouseStateChange, MouseStateChange);
    }
       
    /// <summary>
    /// 用户选择不同的炮塔，产生不同效果, 增加了
    /// </summary>
    /// <param name="objs"> 
    /// objs[0]：鼠标点击位置。  
    /// </param>
    void ClickMouseHandle(params object[] objs)
    {
        Vector3 point = (Vector3)objs[0];
        // Read once at the start; this id decides tower selection, the placement rule and the shop
        // prompt.
        int militaryAttackID = ModelBattlefield.Instance.AttackID;

        // 触屏了不能触发效果
        if (UIManager.GetInstance().IsMouseOverUI)
        {
            return;
        }
        // Block层判断
        Ray ray = Camera.main.ScreenPointToRay( point );
        RaycastHit hit;
        // Missiles skip tower selection so they can be fired onto blocks; the ray is 100 units
        // long and tests only the Defens layer.
        if (!ConstantFun.IsMissile(militaryAttackID) && Physics.Raycast(ray, out hit, 100, (int)Layers.Defens))
        {
            // The ViewBlock is taken from the parent of the transform that was hit.
            ViewBlock clickedTower = hit.transform.parent.gameObject.GetComponent<ViewBlock>();
            IndicatorManager.SelectTower(clickedTower);

            return;
        }

        Vector3 worldPos = point.ToScenePos();
        // The game-over and play-state checks apply only when a ManagerBattlefield instance
        // exists.
        if(ManagerBattlefield.Instance)
        {
            if (ManagerBattlefield.Instance.IsGameOver || ToolSingleton<ManagerGameState>.Instance.GetState != GameState.GS_Game_Play) 
                return;
        }

        if (ConstantFun.IsMilitary(militaryAttackID))
        {
            // A military unit cannot be placed within radius 2 of an occupied grid cell.
            if(ModelBattlefield.Instance.modelGrid.IsNonemptyGridAround(worldPos, 2))
                return;
        }
        else if (ConstantFun.IsMissile(militaryAttackID) && PlayerPrefs.GetInt(militaryAttackID.ToString()) == 0)
        {
            ShowWindowData data = new ShowWindowData();
            data.data = militaryAttackID;
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Shop, data);
        }
        ModelBattlefield.Instance.modelMilitary.CreateMilitary(militaryAttackID, worldPos);

		//如果创建资源卡完成中涉及钻石 刷新界面
		UIGame gameWindow = (UIGame)UIManager.GetInstance().GetGameWindow(WindowID.WindowID_Game);
		if (gameWindow != null && ToolSingleton<ManagerGameState>.Instance.GetState == GameState.GS_Game_Play) {
			gameWindow.ShowCountdown ();
		}
    }

    /// <summary>
    /// Guides the mouse handle. 老鼠新手引导的话，无论点哪里，都是执行。
    /// </summary>
    /// <param name="objs">Objectss.</param>
    void GuideMouseHandle(params object[] objs)
    {
        Vector3 point = (Vector3)objs[0];
        // There are no UI, state or grid checks here: during the guide every click deploys at the
        // clicked point.
        Vector3 worldPos = point.ToScenePos();

        int militaryAttackID = ModelBattlefield.Instance.AttackID;

        ModelBattlefield.Instance.modelMilitary.CreateMilitary(militaryAttackID, worldPos);
    }

    void LongPresseHandle(params object[] objs)
    {
        ClickMouseHandle(objs);
    }
    
    /// <summary>
    /// 鼠标状态的改变
    /// </summary>
    void MouseStateChange(params object[] objs)
    {
        MouseState mouseState = (MouseState)objs[0];
        if (mouseState == MouseState.None)
        {
            IndicatorManager.ClearSelectedTower();
        }
    }
}
