/*
 * Keeps a horizontal row of Foundation slots and which one is selected. Start creates three and
 * selects the first; Left and Right move the selection, and Right at the end of the row appends a
 * new slot instead. Each slot is placed 300 units further right, and selecting one shifts this
 * object left by the same step, keeping the chosen slot in view.
 */
using System.Collections.Generic;
using UnityEngine;

public class Ground : MonoBehaviour
{
    Foundation SelectedFoundation;
    int CurrentFoundationIndex;

    List<Foundation> Foundations;

    [SerializeField]
    Foundation FoundationPrefab;

    private void Start()
    {
        Foundations = new List<Foundation>();
        // Three slots exist before the first selection, so index 0 is valid.
        CreateNewFoundation();
        CreateNewFoundation();
        CreateNewFoundation();
        SelectFoundation(0);
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            if (CurrentFoundationIndex > 0)
            {
                SelectFoundation(CurrentFoundationIndex - 1);
            }
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            if (CurrentFoundationIndex < Foundations.Count - 1)
            {
                SelectFoundation(CurrentFoundationIndex + 1);
            }
            else
            {
                // At the last slot Right appends one without selecting it; the next Right press
                // moves onto it.
                CreateNewFoundation();
            }
        }
    }

    void CreateNewFoundation()
    {
        Foundation newFoundation = Instantiate(FoundationPrefab);

        RectTransform rt = newFoundation.GetComponent<RectTransform>();

        rt.SetParent(transform);
        rt.localScale = Vector3.one;
        rt.localRotation = Quaternion.identity;

        // Position is the slot's index times 300, so the fourth slot lands at x = 900.
        rt.anchoredPosition = Vector3.right * Foundations.Count * 300f;

        newFoundation.Built = false;
        newFoundation.IsSelected = false;

        Foundations.Add(newFoundation);
    }

    void SelectFoundation(int index)
    {
        // Unity's null check is false on the first call, when nothing is selected yet.
        if (SelectedFoundation)
        {
            SelectedFoundation.IsSelected = false;
        }

        CurrentFoundationIndex = index;

        SelectedFoundation = Foundations[CurrentFoundationIndex];

        SelectedFoundation.IsSelected = true;
        SelectedFoundation.SelectedBuildingOption = BuildingType.Residential;

        // Cancels the selected slot's offset: index 2 sits at x = 600, so this object moves to x =
        // -600.
        GetComponent<RectTransform>().anchoredPosition = Vector3.left * CurrentFoundationIndex * 300f;
    }
}
