/*
 * Ground pieces, a ceiling or a floor, are plain ModelBlock instances with no behaviour of their
 * own.
 */
using UnityEngine;
using Core.CSV;

public class ModelGround : ModelBlock
{
    public ModelGround()
    {

    }
}
