/*
 * Runs the in-battle HUD window. Before a battle it shows the attack item picker, the stamina
 * cost, the boss health bar set to full and the build level; when the player presses start it
 * charges stamina and switches the game into play. ShowWindow prepares all of this from
 * ModelBattlefield and the castle map table each time the window opens. StartGame checks and
 * spends stamina and swaps the pre-battle controls for the battle ones. ShowCountdown, UpdateHPBar
 * and HideCountdown are called from outside during play, and _countdownTimer and _showCountdown
 * carry state between StartGame, ShowWindow and ShowCountdown.
 */
using System;
using Core.MVC;
using Core.Utilities;
using UnityEngine;

public class UIGame : UIBaseWindow
{
    #region public
    public AttackItemTable _attackItemTable;
    public AttackItemSelect _attackItemSelect;
    #endregion

    #region private
    private UIGameTarget _gameTarget;
    private Countdown _countdown;
    private GameObject _btnPause;
    private GameObject _btnStartGame;
    private UILabel _deductStamina;
    private BossHPBarControl _hpBar;
    private SelfItem _goldItem;
    private UILabel _buildLevel;
    private int _countdownTimer; //倒计时时间

    private bool _showCountdown;
    #endregion
    #region implement UIBaseWindow

    public override void InitWindowOnAwake()
    {
        windowID = WindowID.WindowID_Game;
        base.InitWindowOnAwake();

        InitWindowData();
        _countdownTimer = 0;
        _gameTarget = GameUtility.FindDeepChild<UIGameTarget>(gameObject, "TopRight/GameTarget");
        _countdown = GameUtility.FindDeepChild<Countdown>(gameObject, "Top/Countdown");
        _btnPause = GameUtility.FindDeepChild(gameObject, "TopLeft/PauseGame").gameObject;
        _btnStartGame = GameUtility.FindDeepChild(gameObject, "BottomRight/StartGame").gameObject;
        _hpBar = GameUtility.FindDeepChild<BossHPBarControl>(gameObject, "Top/BossHp");
        // The boss bar stays hidden until StartGame shows it.
        _hpBar.gameObject.SetActive(false);
        _goldItem = GameUtility.FindDeepChild<SelfItem>(gameObject,"TopRight/ItemGold");
        _deductStamina = GameUtility.FindDeepChild<UILabel>(gameObject, "BottomRight/StartGame/Stamina/count");
        _buildLevel = GameUtility.FindDeepChild<UILabel>(gameObject, "BottomRight/BuildLevel/Level");
        _attackItemSelect.InitOnAwake();
        _attackItemTable.InitOnAwake();

        // Pause moves the game state machine to the pause state and opens the pause window.
        UIEventListener.Get(_btnPause).onClick = delegate(GameObject a)
        {
            ToolSingleton<ManagerGameState>.Instance.NextState = GameState.GS_Game_Pause;
            UIManager.GetInstance().ShowWindow(WindowID.WindowID_Pause);
        };

        // The press is ignored unless the attack table reports a military selection for the
        // selected level.
        UIEventListener.Get(_btnStartGame).onClick = delegate(GameObject a)
        {
            if (_attackItemTable.IsSelectMilitary(ToolSingleton<LevelManager>.Instance.SelSmallLevel))
            {
                StartGame();
            }
        };
    }

    #endregion

    public override void InitWindowData()
    {
        base.InitWindowData();
        windowData.showMode = UIWindowShowMode.HideOther;
    }

    public void StartGame()
    {
        TemplateCastleMap templateCastleMapData;
        int stamina, requiredStamina, castleMapID;
        // stamina is what gets deducted. requiredStamina adds the win cost and is the amount
        // required up front.
        castleMapID = int.Parse(ModelBattlefield.Instance.CurMapID);
        templateCastleMapData = Core.CSV.CSVManager.GetInstance().GetData<TemplateCastleMap>(castleMapID);
        stamina = templateCastleMapData.deductStamina;
        requiredStamina = templateCastleMapData.deductStamina + templateCastleMapData.deductStaminaByWin;
        // When ManagerActivity.Instance is present, the activity config for the current level type
        // and difficulty replaces the castle map costs.
        if (ManagerActivity.Instance)
        {
            stamina = ActivityConfig.Instance().getInt(ToolSingleton<ManagerGameState>.Instance.LevelType, ToolSingleton<ManagerGameState>.Instance.DifficultType, "stamina");
            requiredStamina = stamina + ActivityConfig.Instance().getInt(ToolSingleton<ManagerGameState>.Instance.LevelType, ToolSingleton<ManagerGameState>.Instance.DifficultType, "staminaByWin");
        }
        
        int curStaminaKey = (int)ShopItemID.ShopItem_Stamina;
        int currentStamina = PlayerPrefs.GetInt(curStaminaKey.ToString(),0);
        // The check uses the base cost plus the win cost, but only the base cost is taken. With a
        // cost of 5, a win cost of 3 and 7 stamina, the exchange event fires and nothing changes;
        // with 10 stamina, 5 remain.
        if(currentStamina < requiredStamina)
        {
            // The event carries the configured exchange amount, and the window stays in its
            // pre-battle layout.
            NotifyManager.RaiseEvent(EventTypes.StaminaExchange, StaminaConfig.Instance().getInt("staminaCount"));
            return;
        }
        currentStamina -= stamina;
        PlayerPrefs.SetInt(curStaminaKey.ToString(),currentStamina);

        // Kept for ShowCountdown; a map countdown of 0 means no countdown is shown.
        _countdownTimer = templateCastleMapData.countdown;
        ToolSingleton<ManagerGameState>.Instance.NextState = GameState.GS_Game_Play;
        _attackItemSelect.Hide();
        _attackItemTable.GameStart();
        _hpBar.gameObject.SetActive(true);
        _btnStartGame.SetActive(false);
        _buildLevel.transform.parent.gameObject.SetActive(false);
        // The pre-battle controls are hidden before the StartGame event is raised with the
        // selected level.
        NotifyManager.RaiseEvent(EventTypes.StartGame, ToolSingleton<LevelManager>.Instance.SelSmallLevel);
    }

    public void RemoveAttackItem(int id)
    {
        _attackItemSelect.CancenlSelect(id);
    }
    public override void ShowWindow(object data = null)
    {
        base.ShowWindow(data);
        // Reset so that the first ShowCountdown after this showing starts the timer again.
        _showCountdown = false;


        _attackItemTable.Init(ModelBattlefield.Instance.modelInventory);
        // Removing an item from the table also clears its selection in the picker, through
        // RemoveAttackItem.
        _attackItemTable.SetRemoveItemFun(RemoveAttackItem);
        _attackItemSelect.Init(ModelBattlefield.Instance.modelInventory);
        _gameTarget.Init(ModelBattlefield.Instance.modelInventory);
        _gameTarget.gameObject.SetActive(true);

        //根据地图表获取当前需要消耗的 点数
        TemplateCastleMap templateCastleMapData;
        int stamina;
        int castleMapID;
        castleMapID = int.Parse(ModelBattlefield.Instance.CurMapID);
        templateCastleMapData = Core.CSV.CSVManager.GetInstance().GetData<TemplateCastleMap>(castleMapID);
        // The label shows the full amount StartGame requires, base cost plus win cost, taken from
        // the same sources.
        stamina = templateCastleMapData.deductStamina + templateCastleMapData.deductStaminaByWin;
        if (ManagerActivity.Instance)
        {
            stamina = ActivityConfig.Instance().getInt(ToolSingleton<ManagerGameState>.Instance.LevelType, ToolSingleton<ManagerGameState>.Instance.DifficultType, "stamina");
            stamina += ActivityConfig.Instance().getInt(ToolSingleton<ManagerGameState>.Instance.LevelType, ToolSingleton<ManagerGameState>.Instance.DifficultType, "staminaByWin");
        }
        _deductStamina.text = stamina.ToString();
        _buildLevel.text = templateCastleMapData.buildDataId.ToString();
        // The build level is shown only when a ManagerBattlefield instance exists.
        _buildLevel.transform.parent.gameObject.SetActive(ManagerBattlefield.Instance != null);

        _attackItemSelect.ItemTable = _attackItemTable;

        _countdown.gameObject.SetActive(false);
        _btnStartGame.SetActive(true);

        _goldItem.Init(ModelBattlefield.Instance.modelRecord,SourceTypes.Gold);

        _hpBar.gameObject.SetActive(false);

        // The boss starts at full life, so current and maximum are both the life from template row
        // 0.
        var bossId = ModelBattlefield.Instance.modelCastle.GetBossId();
        int bosslife = int.Parse(TemplateMilitary.Instance().get(bossId, 0, "life"));
        _hpBar.InitBoosBar(bosslife, bosslife, TemplateMilitary.Instance().get(bossId, 0, "icon"));

        NotifyManager.RaiseEvent(EventTypes.SelectMilitary, ToolSingleton<LevelManager>.Instance.SelSmallLevel);
    }

    public override void HideWindow(Action action = null)
    {
        base.HideWindow(action);
        _attackItemSelect.Hide();
    }

    public UIGameTarget GameTarget
    {
        get
        {
            return _gameTarget;
        }
    }

    /// <summary>
    /// Forwards to the boss bar, which splits the value into bars.
    /// </summary>
    public void UpdateHPBar(int atValue,int maxValue)
    {
        _hpBar.UpdateBossBar(atValue,maxValue);
    }

    public void HideCountdown()
    {
        _countdown.gameObject.SetActive(false);
    } 

    public void ShowCountdown()
    {
        // Only the first call after ShowWindow has any effect. It starts the target timer, and
        // starts the countdown only when one is configured and not already running;
        // _countdownTimer stays 0 until StartGame sets it.
        if (_showCountdown)
            return;
         
        _showCountdown = true;
         
        _gameTarget.BeginTimer();
         
        if (_countdown.gameObject.activeSelf || _countdownTimer == 0)
            return;
        
        _countdown.gameObject.SetActive(true);
        _countdown.StartCount(_countdownTimer);        
    }
}
