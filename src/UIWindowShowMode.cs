/*
 * How showing a window treats others; DoNothing is 0 and the default.
 */
using UnityEngine;

public enum UIWindowShowMode
{
    DoNothing,
    HideOther,
    NeedBack,
    NoNeedBack
}
