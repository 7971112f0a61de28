/*
 * Shows a control's label on a bindings panel and shows or hides its own object.
 */
using UnityEngine;
using TMPro;

public class ControlIndicator : MonoBehaviour
{
    public GameObject GO;
    public TextMeshProUGUI Text;

    public void SetActive(bool isActive)
    {
        gameObject.SetActive(isActive);
    }

    public void Setup(string controlName)
    {
        Text.text = controlName;
    }
}
