/*
 * Sets up the tower's core from the defense model's core, then hands that core the Archibald
 * search and attack components taken from its game object.
 */
using UnityEngine;
using Core.MVC;
using Core.Asset;
using Core.Task;

/// <summary>
/// 阿尔教授的弩炮
/// </summary>
public class ArchibaldTower : ViewDefense
{
    public override void Init(Model model)
    {
        base.Init(model);
        theCore.Init((model as ModelDefense).theCore);
        var aiSearch = theCore.gameObject.Get<DefenseAIArchibaldSearch>(false);
        var aiAttack = theCore.gameObject.Get<DefenseAIArchibaldAttack>(false);
        theCore.InitAI(aiSearch,aiAttack);
    }
}
