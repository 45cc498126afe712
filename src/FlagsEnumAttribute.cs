using UnityEngine;


/// <summary>
/// A PropertyAttribute, so a property drawer can use it. label stays null when the
/// parameterless constructor is used.
/// </summary>
public class FlagsEnumAttribute : PropertyAttribute
{
    public string label;

    public FlagsEnumAttribute(string label)
    {
        this.label = label;
    }

    public FlagsEnumAttribute()
    {

    }
}
