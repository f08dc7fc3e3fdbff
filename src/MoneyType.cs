/*
 * Payment currency kinds; MT_None, value 0, is the default.
 */
using UnityEngine;

public enum MoneyType
{
    MT_None = 0,
    MT_Rmb = 1,
    MT_Diamond = 2
}
