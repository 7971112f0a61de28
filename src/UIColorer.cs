/*
 * In Start, tints the Graphic on this object with GameController's colour for Category. The
 * Graphic's own alpha is kept. An error is logged when no Graphic is present.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIColorer : MonoBehaviour
{
    public ColorCategory Category;

    // Process
    void Start()
    {
        Graphic g = GetComponent<Graphic>();
        if (g == null)
        {
            Debug.LogError("Element " + name + " has UIColorer but no Graphic to colour.");
            return;
        }

        float oldAlpha = g.color.a;
        Color c = GameController.obj.GetCategoryColor(Category);

        // Only RGB comes from the category, so an element set semi-transparent stays that way.
        c.a = oldAlpha;

        g.color = c;
    }
    void Update()
    {
        
    }
}
