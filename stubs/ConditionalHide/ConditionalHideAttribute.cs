// Stand-in for the ConditionalHide inspector attribute: it only marks fields for the editor.
using System;

[AttributeUsage(AttributeTargets.Field)]
public class ConditionalHideAttribute : Attribute
{
	public ConditionalHideAttribute(string conditionalSourceField, bool hideInInspector, bool inverse) { }
}
