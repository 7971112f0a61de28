/*
 * Each frame stretches and turns RT so it spans from start to end: centred at their midpoint, as
 * long as their distance in canvas units, LineWidth tall, and rotated along their direction. Start
 * finds the nearest parent Canvas, whose scaleFactor does the unit conversion.
 */
using UnityEngine;

public class UILineRenderer : MonoBehaviour
{
    Vector2 StartPos;
    Vector2 EndPos;

    public float LineWidth = 2f;

    Canvas Canvas;

    public RectTransform RT;
    public RectTransform img;
    public RectTransform start;
    public RectTransform end;

    void Start()
    {
        // Walks up from the parent to the nearest Canvas above this object.
        for (Transform t = transform.parent; t != null; t = t.parent)
        {
            Canvas c = t.gameObject.GetComponent<Canvas> ();
            if (c)
            {
                Canvas = c;
                break;
            }
        }
    }

    void Update()
    {
        StartPos = start.position;
        EndPos = end.position;

        float multiplierToFlip = 1;

        if (EndPos.x < StartPos.x)
        {
            multiplierToFlip = -1f;
        }

        RT.position = Vector2.Lerp(StartPos, EndPos, 0.5f);

        // Converts distance to canvas units: 200 units apart at scaleFactor 2 gives a width of
        // 100.
        float dist = (Vector2.Distance(StartPos, EndPos) / Canvas.scaleFactor);
        RT.sizeDelta = new Vector2(dist, LineWidth);

        float rot = Vector2.Angle(Vector2.up, StartPos - EndPos);
        // Vector2.Angle is unsigned, so the flip picks the side. With end 100 right of start, the
        // angle of (-100, 0) from up is 90, flip stays 1, and z = 180, which is still a horizontal
        // line.
        RT.rotation = Quaternion.Euler(0f, 0f, ((multiplierToFlip* rot) + 90f));
    }
}
