/*
 * Base MonoBehaviour for a battle scene. Init builds a ViewBattlefield on a new GameObject, binds
 * it to the shared ModelBattlefield instance and starts the combat music. Most of the other calls
 * look up that view every time and return a neutral value, or do nothing, when the component is
 * missing. Restart and GameOver both stop this behaviour's coroutines: Restart also destroys the
 * model and cleans the prefab factory, while GameOver tells the view and sets the flag read
 * through IsGameOver. Init must run before anything that touches _viewBattle, because that is the
 * only place it is assigned.
 */
using UnityEngine;
using Core.Asset;
using Core.MVC;

public class BattleBase:MonoBehaviour
{
    /// <summary>
    /// Holder object created in Init; every view lookup in this class goes through its
    /// ViewBattlefield component.
    /// </summary>
    private GameObject _viewBattle;
    /// <summary>
    /// Set by GameOver and cleared by Restart; read through IsGameOver.
    /// </summary>
    protected bool _gameOver = false;

    #region Public

    virtual public void Init()
    {        
        _viewBattle = new GameObject("ViewBattlefield");
        
        ViewBattlefield view_battle = _viewBattle.AddComponent<ViewBattlefield>();
        view_battle.Init(ModelBattlefield.Instance);

        ToolSingleton<ManagerAudio>.Instance.PlayBG("combat_music");
    }

    virtual public void Restart()
    {
        _gameOver = false;
        StopAllCoroutines();

        // Restart clears the model and pooled prefabs but keeps the view object; subclasses
        // rebuild the model after calling this.
        ModelBattlefield.Instance.DestorySelf();
        ToolSingleton<AssetPrefabFactory>.Instance.Clean();
       
    }

    virtual public void GameOver()
    {
        // When the view component is missing this returns before stopping coroutines, so the
        // game-over flag stays false.
        ViewBattlefield _view = _viewBattle.GetComponent<ViewBattlefield>();
        if (_view == null)
            return;

        _view.GameOver();

        StopAllCoroutines();
        _gameOver = true;      
    }

    /// <summary>
    /// Gets the military life count
    /// </summary>
    /// <returns>The military life count.</returns>
    /// <param name="unitId">Unit identifier.</param>
    public int GetMilitaryLifeCount(string unitId)
    {
        // Outside the play state the count is reported as 0, the same value a missing view gives.
        if(ToolSingleton<ManagerGameState>.Instance.GetState!= GameState.GS_Game_Play)
        {
            return  0;
        }


        ViewBattlefield _view = _viewBattle.GetComponent<ViewBattlefield>();
        if (_view == null)
            return 0;

        return  _view.GetMilitaryLifeCount(unitId);
    }
    
    /// <summary>
    /// 逃跑
    /// </summary>
    public void MilitaryFlee(Vector3 pos)
    {
        if(ToolSingleton<ManagerGameState>.Instance.GetState == GameState.GS_Game_Play)
        {
            ViewBattlefield _view = _viewBattle.GetComponent<ViewBattlefield>();
            if (_view == null)
                return;
        
            _view.Flee(pos);
        }
    }
    
    /// <summary>
    /// 获取城堡的位置
    /// 比如：C0、C1
    /// </summary>
    /// <returns>The castle pos.</returns>
    public Vector3 GetCastlePos(string id)
    {
        ViewBattlefield _view = _viewBattle.GetComponent<ViewBattlefield>();
        if (_view == null)
            return Vector3.zero;
        
        return _view.GetCastlePos(id);
    }

    public void EnableShake() {
        // Uses the ObjectShake component on this same GameObject and passes 0.5 and 0.7 straight
        // to its Init.
        ObjectShake shake = this.gameObject.GetComponent<ObjectShake> ();
        shake.Init (0.5f, 0.7f);
    }

    /// <summary>
    /// The default highlight time of 2 is passed unchanged to the view.
    /// </summary>
    public void ShowNonemptyGridAround(float time = 2)
    {
        ViewBattlefield _view = _viewBattle.GetComponent<ViewBattlefield>();
        if (_view == null)
            return;

        _view.ShowNonemptyGridAround (time);
    }

    /// <summary>
	/// 游戏是否结束
    /// </summary>
    public bool IsGameOver {
        get {
            return _gameOver;}
    }

    #endregion

}
