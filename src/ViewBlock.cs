/*
 * Base view for grid blocks. Init builds a tint material, starts the life bar, binds the destroy,
 * collapse, freeze and hit events, and loads textures; subclasses then register the block on the
 * grid and wire their AI. Destroy and collapse take the block off the grid and hide it, a freeze
 * disables its AI until Update brings one back, and a hit tints it red until Update restores
 * white.
 */
using UnityEngine;
using Core.MVC;
using Core.Asset;
using Core.Task;

/// <summary>
/// 方块
/// </summary>
public class ViewBlock : View
{
    public Transform firePos;

    public ViewBlockLifebar lifeBar;

    public Transform points; // 占用栅格的坐标集合

    protected GridItemInfo _theGridItem;

    public bool isAlive;

    protected System.Action _coreDestory;

    protected DefenseAIBase _aiAttack;
    protected DefenseAIBase _aiSearch;

    /// <summary>
    /// Before any freeze, the start time 0 and the huge duration keep Update's thaw check from
    /// passing.
    /// </summary>
    float _frozenStartTime, _frozenContinueTime = 268435456f;

    protected Material mat;
    public override void Init(Model model)
    {
        _coreDestory = null;
        // The hit flash swaps each renderer onto its own copy of this material, keeping the
        // renderer's texture, and tints every copy.
        mat = new Material(Shader.Find("Diffuse"));
        mat.color = Color.white;
        base.Init(model);
        if(lifeBar != null)
        {
            lifeBar.Init(model);
        }
        isAlive = true;
        BindEventHandler();
        _aiAttack = null;
        _aiSearch = null;

        // The red hit flash lasts 0.2 seconds; _showTime starts far ahead of Time.time so no flash
        // is pending.
        _existTime = 0.2f;
        _showTime = 268435456f;

        _myAni = gameObject.GetComponentInChildren<Animator>();

        // Texture names come from one '<'-separated string and are indexed by material slot, so
        // every renderer's slot 0 gets the first name; a renderer with more slots than names
        // throws out of range.
        string[] textureNames = (model as ModelBlock).GetMaterials.Split('<');
        MeshRenderer[] renderers = GetComponentsInChildren<MeshRenderer>();
        for (int rendererIndex = 0; rendererIndex < renderers.Length; rendererIndex++)
        {
            for (int materialIndex = 0, materialCount = renderers[rendererIndex].materials.Length; materialIndex < materialCount; materialIndex++)
            {
                Texture2D texture = Resources.Load("ModelTexture/" + textureNames[materialIndex], typeof(Texture2D)) as Texture2D;
                renderers[rendererIndex].materials[materialIndex].mainTexture = texture;
            }
        }
    }

    private void BindEventHandler()
    {
        BindModel(BlockEvents.BeDestory, BeDestoryHandle);
        BindModel(BlockEvents.Collapse, CollapseHandle);
        BindModel(BlockEvents.BeFrozen, FrozenHandle);
        BindModel(BlockEvents.GetAttack, GetAttackHandle);
    }


    protected void RegistToGrid(GridItemType type)
    {
        // One grid entry carrying this model and type is added at the world position of each child
        // of points.
        _theGridItem = default(GridItemInfo);
        _theGridItem.ItemModel = _myModel;
        _theGridItem.type = type;
        foreach (Transform pos in points)
        {
            ModelBattlefield.Instance.modelGrid.AddItemAt(_theGridItem, pos.position);
        }
    }

    private void UnRegistFromGrid()
    {
        // Removal reads the points' positions at call time, so they must still match the cells
        // used at registration.
        foreach (Transform pos in points)
        {
            ModelBattlefield.Instance.modelGrid.RemoveItemAt(_theGridItem, pos.position);
        }
    }

    protected void BeDestoryHandle(object[] objs)
    {
        UnRegistFromGrid();
        BeRemoved();
        // The destroy callback runs only after the block is off the grid and hidden; subclasses
        // set it through SetDestoryAction.
        if (null != _coreDestory)
            _coreDestory();
    }

    protected void CollapseHandle(object[] objs)
    {
        float delayTime = (_myModel as ModelBlock).collapseTime;
        // Invoke calls by method name, so renaming these methods breaks collapse; with
        // collapseTime 2 the grid cells free at 1 second and the block hides at 2.
        Invoke("UnRegistFromGrid",delayTime*0.5f);
        Invoke("BeRemoved",delayTime);
    }

    void FrozenHandle(object[] objs)
    {
        // The payload must be a boxed float.
        float frozenTime = (float)objs[0];
        _frozenStartTime = Time.time;
        _frozenContinueTime = frozenTime;
        // Every DefenseAIBase on this object, not on its children, is disabled for the freeze.
        DefenseAIBase[] ais = gameObject.GetComponents<DefenseAIBase>();
        foreach (DefenseAIBase ai in ais)
        {
            ai.Disabled();
        }
        string path = "Magic/prefab/";
        path += "FrozenEffect";
        GameObject go = ToolSingleton<AssetPrefabFactory>.Instance.GetInvisibleAsset(path);
        ViewFrozenEffect view = go.GetComponent<ViewFrozenEffect>();
        view.Init(frozenTime,path,this);
        view.transform.position = gameObject.transform.position;
        go.SetActive(true);
    }

    protected void BeRemoved()
    {
        isAlive = false;
        gameObject.SetActive(false);
    }
    public void Update()
    {
        // Frozen at time 10 for 3 seconds, the first frame past 13 re-enables the search AI, or
        // the attack AI when no search is set, then parks the timer again.
        if(Time.time - _frozenStartTime > _frozenContinueTime)
        {
            if (_aiSearch)
            {
                _aiSearch.Active();
            }
            else if (_aiAttack)
            {
                _aiAttack.Active();
            }
            _frozenContinueTime = 268435456f;
            _frozenStartTime = Time.time;
        }

        if (Time.time - _showTime > _existTime)
        {
            // Ends the hit flash by putting each renderer's copy back to white while keeping its
            // texture.
            _showTime = 268435456f;
            MeshRenderer[] renderers = GetComponentsInChildren<MeshRenderer>();

            for (int index = 0; index < renderers.Length; index++)
            {
                if (renderers[index].sharedMaterial == null)
                {
                    continue;
                }
                Texture texture = renderers[index].sharedMaterial.mainTexture;
                // Comparing shaders gives each renderer its copy of mat once; later flashes just
                // recolor that copy.
                if (renderers[index].sharedMaterial.shader != mat.shader)
                    renderers[index].sharedMaterial = new Material(mat);
                renderers[index].sharedMaterial.color = Color.white;
                renderers[index].sharedMaterial.mainTexture = texture;
            }
        }
    }

    float _existTime;
    float _showTime = 268435456f;

    protected Animator _myAni;

    public virtual void GetAttackHandle(object[] objs)
    {
        _showTime = Time.time;

        MeshRenderer[] renderers = GetComponentsInChildren<MeshRenderer>();

        for(int index = 0;index < renderers.Length;index++)
        {
            if (renderers[index].sharedMaterial == null)
            {
                continue;
            }
            Texture texture = renderers[index].sharedMaterial.mainTexture;
            if (renderers[index].sharedMaterial.shader != mat.shader)
                renderers[index].sharedMaterial = new Material(mat);
            renderers[index].sharedMaterial.color=Color.red;
            renderers[index].sharedMaterial.mainTexture = texture;
        }
    }
}
