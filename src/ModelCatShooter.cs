/*
 * A unit model that declares nothing beyond ModelUnit.
 */
using UnityEngine;

public class ModelCatShooter : ModelUnit 
{
}
