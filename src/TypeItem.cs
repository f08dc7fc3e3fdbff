/*
 * Unity component that keeps an integer id from Init and shows or hides a selection object.
 */
using UnityEngine;

public class TypeItem : MonoBehaviour {
    public GameObject selectObj;
    int _typeId;

    public void Init(int id)
    {
        _typeId = id;
    }

    public void SetSelect(bool sel)
    {
        selectObj.SetActive(sel);
    }

    public int GetId()
    {
        // Returns zero until Init is called.
        return _typeId;
    }
}
