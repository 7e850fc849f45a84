using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Base for all rules; ruleKey prefixes the ".Description" and ".Joke" localization keys.
/// </summary>
public abstract class Rule : MonoBehaviour
{

    public string ruleDescription;
    public string ruleKey;
    public Image visualization;
    public string joke;

    /* returns rather the shape should by saved by the user */
    public abstract bool shapeFollowsRule(GameObject shape);

}
