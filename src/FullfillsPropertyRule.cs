/*
 * Passes a shape when its name, without Unity's "(Clone)" suffix, equals the name of any object in
 * shapesFullfillingRule; otherwise it fails.
 */
using System;
using UnityEngine;

public class FullfillsPropertyRule : Rule
{

    public GameObject[] shapesFullfillingRule;


    public override bool shapeFollowsRule(GameObject shape)
    {
        String shapeName = shape.name.Replace("(Clone)", string.Empty);
        for (int i = 0; i < shapesFullfillingRule.Length; i++)
        {
            if (shapeName.Equals(shapesFullfillingRule[i].name))
            {
                return true;
            }
        }
        return false;

    }
}
