/*
 * Each frame writes InputController's h, v, mh and mv values into the TextMeshPro label found in
 * Start.
 */
using UnityEngine;
using TMPro;

public class DebugText : MonoBehaviour
{
    public TextMeshProUGUI text;

    private void Start()
    {
        text = GetComponent<TextMeshProUGUI>();
    }

    private void Update()
    {
        text.text = "H: " + InputController.obj.h + "\nV: " + InputController.obj.v + "\nMH: " + InputController.obj.mh + "\nMV: " + InputController.obj.mv;
    }
}
