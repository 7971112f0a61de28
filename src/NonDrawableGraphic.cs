/*
 * A UI Graphic that draws nothing: its mesh is cleared and dirty marks are ignored.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class NonDrawableGraphic : Graphic
{
    public override void SetMaterialDirty() { return; }
    public override void SetVerticesDirty() { return; }

    protected override void OnPopulateMesh(VertexHelper vh)
    {
        vh.Clear();

        return;
    }
}
