/*
 * Records a mapping name, the button name it reads, and whether that mapping is in use.
 */
using UnityEngine;

public class ButtonData
{
    public bool MappingInUse;
    public string MappingName;
    public string ButtonName;

    public ButtonData(bool mappingInUse, string mappingName, string buttonName)
    {
        MappingInUse = mappingInUse;
        MappingName = mappingName;
        ButtonName = buttonName;
    }
}
