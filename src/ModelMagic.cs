using UnityEngine;
using Core.MVC;

/***
 * 专门存储法术数据
 ***/
public class ModelMagic:Model
{
    /***
     * 这里对应的Model对象代表需要单独处理的法术
     ***/
    public Vector3 initPos;
    /// <summary>
    /// No method here assigns these fields; callers write them directly.
    /// </summary>
    public int validity;
    public int demage;
}
