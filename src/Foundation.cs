/*
 * Drives one building slot: an unbuilt, selected slot shows a picker with three building options,
 * and Enter builds the highlighted one. The Built and IsSelected setters share one visibility rule
 * for the picker, and the BuildingType setter swaps the sprite on every building image. Up and
 * Down step SelectedBuildingOption within the enum's range and repaint the highlight only on the
 * selected slot. Ground creates these slots, sets them unbuilt and unselected, and moves selection
 * between them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Foundation : MonoBehaviour
{
    [SerializeField]
    GameObject GO_Built;
    [SerializeField]
    GameObject GO_NotBuilt;
    [SerializeField]
    List<Image> BuildingImages;

    [SerializeField]
    Sprite SpriteResidential;
    [SerializeField]
    Sprite SpriteCommercial;
    [SerializeField]
    Sprite SpriteIndustrial;

    [SerializeField]
    GameObject IsSelectedIndicator;

    [SerializeField]
    Image BuildingOptionResidential;
    [SerializeField]
    Image BuildingOptionCommercial;
    [SerializeField]
    Image BuildingOptionIndustrial;

    /// <summary>
    /// Option the picker points at; arrow keys change it and Enter copies it into BuildingType.
    /// </summary>
    BuildingType _selectedBuildingOption;
    bool _isSelected;

    BuildingType _buildingType;
    bool _built;

    public bool Built
    {
        get
        {
            return _built;
        }
        set
        {
            _built = value;
            GO_Built.SetActive(_built);
            // Same rule as in IsSelected: the picker shows only for a selected, unbuilt slot, so
            // the order in which the two properties are set does not change the result.
            GO_NotBuilt.SetActive(!_built && _isSelected);
        }
    }
    public BuildingType BuildingType
    {
        get
        {
            return _buildingType;
        }
        set
        {
            _buildingType = value;

            // Every image in BuildingImages gets the same sprite; a value outside the three cases
            // leaves the sprites unchanged.
            switch (_buildingType)
            {
                case BuildingType.Residential:
                    BuildingImages.ForEach(image => image.sprite = SpriteResidential);
                    break;
                case BuildingType.Commercial:
                    BuildingImages.ForEach(image => image.sprite = SpriteCommercial);
                    break;
                case BuildingType.Industrial:
                    BuildingImages.ForEach(image => image.sprite = SpriteIndustrial);
                    break;
            }
        }
    }
    public bool IsSelected
    {
        get
        {
            return _isSelected;
        }
        set
        {
            _isSelected = value;
            GO_NotBuilt.SetActive(!_built && _isSelected);
            IsSelectedIndicator.SetActive(_isSelected);
        }
    }

    public BuildingType SelectedBuildingOption
    {
        get
        {
            return _selectedBuildingOption;
        }
        set
        {
            _selectedBuildingOption = value;

            // The value is kept even when not selected, but the highlight is left alone; Ground
            // sets the option again right after selecting a slot, which repaints it.
            if (!_isSelected)
                return;

            // The chosen option gets alpha 1 and the other two 0.01, each keeping its own RGB.
            switch (_selectedBuildingOption)
            {
                case BuildingType.Residential:
                    BuildingOptionResidential.color = new Color(BuildingOptionResidential.color.r, BuildingOptionResidential.color.g, BuildingOptionResidential.color.b, 1f);
                    BuildingOptionCommercial.color = new Color(BuildingOptionCommercial.color.r, BuildingOptionCommercial.color.g, BuildingOptionCommercial.color.b, 0.01f);
                    BuildingOptionIndustrial.color = new Color(BuildingOptionIndustrial.color.r, BuildingOptionIndustrial.color.g, BuildingOptionIndustrial.color.b, 0.01f);
                    break;
                case BuildingType.Commercial:
                    BuildingOptionResidential.color = new Color(BuildingOptionResidential.color.r, BuildingOptionResidential.color.g, BuildingOptionResidential.color.b, 0.01f);
                    BuildingOptionCommercial.color = new Color(BuildingOptionCommercial.color.r, BuildingOptionCommercial.color.g, BuildingOptionCommercial.color.b, 1f);
                    BuildingOptionIndustrial.color = new Color(BuildingOptionIndustrial.color.r, BuildingOptionIndustrial.color.g, BuildingOptionIndustrial.color.b, 0.01f);
                    break;
                case BuildingType.Industrial:
                    BuildingOptionResidential.color = new Color(BuildingOptionResidential.color.r, BuildingOptionResidential.color.g, BuildingOptionResidential.color.b, 0.01f);
                    BuildingOptionCommercial.color = new Color(BuildingOptionCommercial.color.r, BuildingOptionCommercial.color.g, BuildingOptionCommercial.color.b, 0.01f);
                    BuildingOptionIndustrial.color = new Color(BuildingOptionIndustrial.color.r, BuildingOptionIndustrial.color.g, BuildingOptionIndustrial.color.b, 1f);
                    break;
            }
        }
    }

    private void Start()
    {
        
    }

    private void Update()
    {
        // Every slot runs this, selected or not, and unselected ones only store the new option. Up
        // stops at Residential: Industrial (3) goes to Commercial (2), then Residential (1), then
        // stays.
        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            if (SelectedBuildingOption > BuildingType.Residential)
            {
                SelectedBuildingOption--;
            }
        }
        // Down stops at Industrial: Residential (1) goes to Commercial (2), then Industrial (3),
        // then stays.
        if (Input.GetKeyDown(KeyCode.DownArrow))
        {
            if (SelectedBuildingOption < BuildingType.Industrial)
            {
                SelectedBuildingOption++;
            }
        }

        if (Input.GetKeyDown(KeyCode.Return))
        {
            // Only a selected, unbuilt slot builds, and only once, since Built then stays true.
            if (IsSelected && !Built)
            {
                Built = true;
                BuildingType = SelectedBuildingOption;
            }
        }
    }
}
