using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Scene-wide game settings: the score and the themed UI colours, reached through the static obj.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController obj;

    [Header("Score")]
    public bool UsesScore;
    public int Score;
    public string ScoreFormat = "N0";

    [Header("Colors")]
    public List<UIColor> UIColors = new List<UIColor>();

    private void Awake()
    {
        obj = this;
    }

    /// <summary>
    /// The first colour listed for the category; white, the colour a Graphic starts with, when none is.
    /// </summary>
    public Color GetCategoryColor(ColorCategory category)
    {
        foreach (UIColor uiColor in UIColors)
        {
            if (uiColor.Category == category)
            {
                return uiColor.Color;
            }
        }
        return new Color(1f, 1f, 1f, 1f);
    }
}
