// Stand-in for the NGUI widget kit, which can't be had here: only the members that the menus call.
// Nothing is drawn; a widget holds what it would show.
using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.VisualBasic.FileIO;
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UIButton : MonoBehaviour
{
	public string normalSprite;
	public string disabledSprite;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

public class UILocalize : MonoBehaviour
{
	public string key;
}

public class TypewriterEffect : MonoBehaviour
{
	// no animation here: the text shows whole
	public void ResetToBeginning()
	{
	}
}

public static class Localization
{
	static string mLanguage = "English";

	public static string language
	{
		get { return mLanguage; }
		set { LoadAndSelect(value); }
	}

	// Reads Resources/Localization.csv (a row a key, a column a language) and sets each label that has
	// a UILocalize to its key's text, or to the key itself where the table has none.
	public static void LoadAndSelect(string value)
	{
		mLanguage = value;
		Dictionary<string, string> texts = new Dictionary<string, string>();
		using (TextFieldParser csv = new TextFieldParser(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.csv")))
		{
			csv.SetDelimiters(",");
			int column = Array.IndexOf(csv.ReadFields(), value);
			while (!csv.EndOfData)
			{
				string[] row = csv.ReadFields();
				texts[row[0]] = row[column];
			}
		}
		foreach (GameObject obj in Engine.objects)
		{
			UILocalize localize = obj.GetComponent<UILocalize>();
			if (localize != null && !string.IsNullOrEmpty(localize.key))
			{
				obj.GetComponent<UILabel>().text = texts.TryGetValue(localize.key, out string text) ? text : localize.key;
			}
		}
	}
}
