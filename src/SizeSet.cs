/*
 * A Unity component holding a UILabel field; its Start does nothing.
 */
using UnityEngine;

public class SizeSet : MonoBehaviour
{
    public UILabel lblSize;

    void Start()
    {
    }
}
