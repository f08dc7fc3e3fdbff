/*
 * Walls are plain ModelBlock instances; a building's two walls report their destruction to
 * WallDestory.
 */
using UnityEngine;
using Core.CSV;

public class ModelWall : ModelBlock
{
    public ModelWall()
    {

    }
}
