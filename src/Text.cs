using System.Reflection;

/// <summary>
/// The texts the screens read. They are TextCNY's; Apply copies TextFR over them when the system
/// language is French, so fields TextFR lacks keep their TextCNY wording.
/// </summary>
public class Text : TextCNY
{
	public static void Apply(UnityEngine.SystemLanguage language)
	{
		if(language != UnityEngine.SystemLanguage.French)
			return;
		foreach(FieldInfo fr in typeof(TextFR).GetFields(BindingFlags.Public | BindingFlags.Static))
		{
			FieldInfo cny = typeof(TextCNY).GetField(fr.Name, BindingFlags.Public | BindingFlags.Static);
			if(cny != null && cny.FieldType == fr.FieldType)
				cny.SetValue(null, fr.GetValue(null));
		}
	}
}
