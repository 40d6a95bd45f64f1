using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine, PlayerPrefs and the game's statics are shared, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared PlayerPrefs, the game's starting choices and a fresh scene, built
/// by the example's own MenuBuilder.
/// </summary>
public abstract class MenuTest {
	
	protected MenuBuilder host;
	protected StringWriter output = new StringWriter();
	
	protected MenuTest()
	{
		PlayerPrefs.DeleteAll();
		GameConstants.selectedContinent = "America";
		ControllerScript.team2 = 1;
		CoreGame.gameTime = 0;
		Localization.language = "English";
		Console.SetOut(output);
		host = new MenuBuilder();
	}
	
	protected T open<T>(string objectName = null) where T : MonoBehaviour
	{
		return (T)host.Open(typeof(T).Name, objectName);
	}
	
	protected void click(params string[] lines)
	{
		foreach(string line in lines)
		{
			host.Do(line);
		}
	}
	
	protected static GameObject find(string name)
	{
		return Engine.objects.FirstOrDefault(obj => obj.name == name);
	}
	
	protected static string text(GameObject obj)
	{
		return obj.GetComponentInChildren<UILabel>().text;
	}
	
	protected static string sprite(GameObject obj)
	{
		return obj.GetComponent<UISprite>().spriteName;
	}
}
