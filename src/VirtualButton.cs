/*
 * On-screen button: SetUp assigns its callbacks, label and visibility, and INPUT_OnPress calls
 * every callback with the button's object name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using TMPro;

public class VirtualButton : MonoBehaviour
{
    public List<System.Action<string>> Callbacks;

    public TextMeshProUGUI T;

    void Start()
    {
        
    }
    
    void Update()
    {
        
    }

    public void SetUp(List<System.Action<string>> callbacks, string buttonText, bool buttonInUse)
    {
        Callbacks = callbacks;
        T.text = buttonText;

        gameObject.SetActive(buttonInUse);
    }

    public void INPUT_OnPress()
    {
        // SetUp must assign Callbacks before any press; each listener gets the same name, which
        // tells buttons apart.
        foreach (System.Action<string> action in Callbacks)
        {
            action.Invoke(name);
        }
    }
}
