/*
 * Three building kinds numbered 1 to 3, which Foundation steps through in order.
 */
using UnityEngine;

public enum BuildingType
{
    Residential = 1,
    Commercial,
    Industrial
}
