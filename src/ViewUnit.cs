/*
 * Base view for battle units, shared by each animal view. Init marks the unit alive, creates the
 * life bar once under createPos, places the view at the model's initial position, binds the
 * model's attack, death, repel, slow and freeze events, and adds the game-over, death and gravity
 * AIs. Subclasses call base.Init first, then add their own AIs and set _aiAttack. A freeze
 * (StopMove) pauses the animation and disables the running AIs, and Update restarts them once the
 * freeze time has passed.
 */
using UnityEngine;
using Core.MVC;
using Core.Asset;

/// <summary>
/// 动物视图基类
/// </summary>
public class ViewUnit : View
{
    public Transform attackPos;             //攻击位置
    public SkeletonAnimation myAnimation;
    public bool isAlive;                    //单位的生存状态内
    public GameObject hBarObj;              //血条
    public Transform createPos;               //血条挂载位置
    
    private CharacterController _controller;   //角色控制器
    private string              _assetName;    //资源的名字
    private UnitAIGameOver      _gameOver;     //游戏结束AI
    protected UnitAIDie         _aiDie;        //死亡AI
    protected UnitAIGravity     _aiGravity;    //重力AI
    protected UnitAIAttack      _aiAttack;     //攻击AI
    
    /// <summary>
    /// Time.time at which the current freeze began.
    /// </summary>
    private float               _stopMoveStartTime;
    /// <summary>
    /// Freeze length in seconds; the large value set in Init means no freeze is pending.
    /// </summary>
    private float               _stopMoveContinueTime;
    protected UnitLifebar       lifebar;       //血量
    
    public override void Init(Model model)
    {
        base.Init (model);
                
        isAlive = true;
        
        // The life bar is created only on the first Init; later Init calls reuse it and just reset
        // it.
        if (lifebar == null) {   
            GameObject lifebarObj = (GameObject)GameObject.Instantiate(hBarObj, Vector3.zero, Quaternion.identity);
            lifebar = lifebarObj.GetComponent<UnitLifebar>();
            lifebarObj.transform.parent = createPos;
            lifebarObj.name = "HpBar";
            lifebarObj.transform.localPosition = Vector3.zero;
        }
          
        lifebar.Init();
        //视图的位置与模型相同
        transform.position = (model as ModelUnit).initPosition;
        transform.eulerAngles = Vector3.zero;
        if (_controller == null) {
            _controller = GetComponent<CharacterController>();
        }
        // The prefab path is kept as the name passed to ReclaimAsset when the unit dies.
        _assetName = (_myModel as ModelUnit).PrefabPath;
        BindEventHandler();
        _gameOver = gameObject.Get<UnitAIGameOver>(false);
        _aiDie = gameObject.Get<UnitAIDie>(false);
        _aiGravity = gameObject.Get<UnitAIGravity>(false);
        _gameOver.Init();
        // A default death sound; subclasses replace it with SetDieAuido.
        _aiDie.Init("bear_death");
        _aiGravity.Init(Physics.gravity);
        _aiGravity.Active();
        
        _stopMoveStartTime = 0;
        // With start 0 and this huge length, Update's check stays false until StopMove sets a real
        // duration.
        _stopMoveContinueTime = 268435456f;
    }
    
    //绑定事件处理函数
    private void BindEventHandler()
    {
        BindModel(UnitEvents.GetAttack, GetAttackHandle);
        BindModel(UnitEvents.Die, DieHandle);
        BindModel(UnitEvents.Repel, RepelHandle);
        BindModel(UnitEvents.SubAttackSpeed,SubAttackSpeed);
        BindModel(UnitEvents.StopMove,StopMove);
    }
       
    private void GetAttackHandle(System.Object[] objs)
    {
        // The payload is damage then attacker id, both boxed ints; any other type fails when
        // unboxed.
        int damage = (int)objs[0];
        int uid = (int)objs[1];
        
        lifebar.GetAttack(damage,uid);
    }

    protected virtual void DieHandle(params System.Object[] obj)
    {
        isAlive = false;
        lifebar.Hide();
        // The object is handed back to the asset factory before the death AI runs.
        Reclaimed();
        _aiDie.Active();
        // Unity's bool conversion is false for a missing or destroyed component.
        if(_aiGravity) {
            _aiGravity.Disabled();     
        }
    }
    
    protected void Reclaimed()
    {
        AssetPrefabFactory.Instance.ReclaimAsset(_assetName, gameObject);
        BeReclaimed();
    }
    
    //游戏结束AI
    public virtual void GameOver()
    {
        // Returns early when Init has not run yet, since the AIs are created there.
        if (_gameOver == null) {
            return;
        }
        _gameOver.Active();
        _aiDie.Disabled();
        if(_aiGravity) {
            _aiGravity.Disabled();
        }
    }

    public virtual void RepelHandle(params System.Object[] obj)
    {
        
    }
    
    public virtual void Flee(Vector3 pos)
    {
        
    }
    
    public virtual void SubAttackSpeed(params System.Object[] obj)
    {
        // The first value is a percentage stored as an int, e.g. 30 becomes 0.3; the second is a
        // float passed on to the attack AI.
        float rate = (int)obj[0] / 100.0f;        
        _aiAttack.SubAttackSpeed(rate, (float)obj[1]);
    }
    
    public bool isSubAttackSpeed()
    {
        return _aiAttack.IsSubAttackSpeed;
    }
    
    public void StopMove(params System.Object[] obj) 
    { 
        // A unit without an animation, or one already frozen (timeScale 0), ignores the call, so
        // the first freeze's duration stands.
        if (myAnimation == null || myAnimation.timeScale == 0) {
            return;
        }
        myAnimation.timeScale = 0;
        _stopMoveStartTime = Time.time;
        _stopMoveContinueTime = (float)obj[0];
        
        UnitAIBase[] aiLists = gameObject.GetComponents<UnitAIBase>();
        foreach(var item in aiLists){
            // Each AI's flag is overwritten here, so AIs that were idle at the freeze get false.
            item.BeStop = item.IsActive();
            if (item.IsActive()) {
                item.Disabled();
            }
        }        
        
        string resPath = "Bullet/Prefab/";
        resPath += "effect_duyepao";
        // The freeze effect is taken invisible, given the same duration, placed on the unit and
        // only then shown.
        GameObject effectObj = AssetPrefabFactory.Instance.GetInvisibleAsset(resPath);
        ViewFrozenEffect viewEffect = effectObj.GetComponent<ViewFrozenEffect>();
        viewEffect.Init(_stopMoveContinueTime, resPath, null);
        viewEffect.transform.position = gameObject.transform.position;
        effectObj.SetActive(true);
    }
    
    void Update() 
    {       
        // After the thaw the AIs flagged in BeStop, those running at the freeze, are restarted.
        if(Time.time - _stopMoveStartTime > _stopMoveContinueTime){
            // Resetting the length to the large value makes the thaw run once per freeze.
            myAnimation.timeScale = 1;
            _stopMoveContinueTime = 268435456f; 
            UnitAIBase[] aiLists = gameObject.GetComponents<UnitAIBase>();
            foreach(var item in aiLists){
                if (item.BeStop) {
                    item.Active();
                }
            }
        }     
    }
}
