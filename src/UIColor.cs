/*
 * Pairs a ColorCategory with its Color, and can be edited in the inspector.
 */
using UnityEngine;

[System.Serializable]
public class UIColor
{
    public ColorCategory Category;
    public Color Color;

    public UIColor(ColorCategory category, Color color)
    {
        Category = category;
        Color = color;
    }
}
