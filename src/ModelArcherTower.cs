/*
 * An archer tower is a defense building with no behaviour of its own beyond ModelDefense.
 */
using UnityEngine;
using Core.CSV;

public class ModelArcherTower : ModelDefense
{
    public ModelArcherTower() { }
}
