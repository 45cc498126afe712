using UnityEngine;


/// <summary>
/// A PropertyAttribute, so a property drawer can use it. heatFoods stays null when the
/// parameterless constructor is used.
/// </summary>
public class FlagsEnumAttribute : PropertyAttribute
{
    public string heatFoods;

    public FlagsEnumAttribute(string label)
    {
        heatFoods = label;
    }

    public FlagsEnumAttribute()
    {

    }
}
