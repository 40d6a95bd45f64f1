using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Does Unity's part for the menus: builds the scene and a menu's object tree, wires the script's
/// public fields, runs the frames and delivers the commands a player types.
/// </summary>
public class MenuBuilder {
	
	const float frameTime = 0.02f;
	const BindingFlags anyMember = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;
	const BindingFlags ownFields = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
	
	// The dialogs' prefabs carry these scripts; the other prefabs stay blank placeholders.
	static readonly Dictionary<string, string> dialogs = new Dictionary<string, string> {
		{"SubMenus/AlertDialog(Clone)", "AlertDialogManager"},
		{"SubMenus/InsufficientAmoutDialog(Clone)", "InsufficientAmountDialogListener"},
	};
	
	// the scripts of the opened menus, newest last
	private List<MonoBehaviour> menus = new List<MonoBehaviour>();
	
	public MenuBuilder()
	{
		Engine.Reset();
		sceneObject("MainCamera", "MainCamera", "CoreGame");
		sceneObject("UI", "UI", "AdManager");
		sceneObject("Header", "Header", "HeaderMenuListener");
		sceneObject("HUD", "HUD", null);
		sceneObject("SoundEffectManager", "Untagged", "SoundEffectManager");
	}
	
	/// <summary>
	/// Builds the menu on a root object named objectName, else after the script, activates it and
	/// runs one frame.
	/// </summary>
	public MonoBehaviour Open(string script, string objectName = null)
	{
		GameObject root = button(objectName ?? script, null);
		menus.Add(build(root, script));
		Engine.RunFrames(frameTime);
		return menus.Last();
	}
	
	/// <summary>
	/// Runs one command: a method of the newest open menu that has it (a click, or what the game would
	/// call), wait, set or show. Returns what show prints, else null.
	/// </summary>
	public string Do(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string argument = words.Length > 1 ? words[1] : null;
		if(words[0] == "show")
		{
			return Show();
		}
		else if(words[0] == "wait")
		{
			Engine.RunFrames(float.Parse(argument, CultureInfo.InvariantCulture));
		}
		else if(words[0] == "set")
		{
			set(argument.Split(' ', 2)[0], argument.Split(' ', 2)[1]);
		}
		else
		{
			call(words[0], argument);
		}
		return null;
	}
	
	private void call(string name, string argument)
	{
		MonoBehaviour menu = menus.LastOrDefault(script => script.gameObject && script.GetType().GetMethod(name, anyMember) != null);
		if(menu == null)
		{
			throw new MissingMethodException("no open menu has " + name);
		}
		MethodInfo method = menu.GetType().GetMethod(name, anyMember);
		object[] arguments = method.GetParameters().Select(parameter => value(parameter.ParameterType, argument)).ToArray();
		method.Invoke(method.IsStatic ? null : menu, BindingFlags.DoNotWrapExceptions, null, arguments, null);
		
		foreach(GameObject obj in Engine.objects.ToArray())
		{
			if(dialogs.ContainsKey(obj.name) && obj.GetComponent<MonoBehaviour>() == null)
			{
				menus.Add(build(obj, dialogs[obj.name]));
			}
		}
		Engine.RunFrames(frameTime);
	}
	
	// a static field of the game, or the field of the scene's component of that class
	private void set(string classAndField, string text)
	{
		int dot = classAndField.LastIndexOf('.');
		Type type = typeof(GameConstants).Assembly.GetType(classAndField.Substring(0, dot));
		FieldInfo field = type.GetField(classAndField.Substring(dot + 1), anyMember);
		object owner = field.IsStatic ? null : Engine.objects.Select(obj => obj.GetComponent(type)).First(component => component != null);
		field.SetValue(owner, value(field.FieldType, text));
	}
	
	private static object value(Type type, string text)
	{
		if(type == typeof(GameObject))
		{
			return Engine.objects.FirstOrDefault(obj => obj.name == text) ?? new GameObject(text);
		}
		return type.IsEnum ? Enum.Parse(type, text) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
	}
	
	private void sceneObject(string name, string tag, string script)
	{
		GameObject obj = new GameObject(name);
		obj.tag = tag;
		if(script != null)
		{
			build(obj, script);
		}
	}
	
	// Adds the script to the object and gives each of its public fields a made object, then
	// activates it, so that Awake sees the fields.
	private static MonoBehaviour build(GameObject obj, string script)
	{
		obj.SetActive(false);
		MonoBehaviour menu = (MonoBehaviour)obj.AddComponent(typeof(GameConstants).Assembly.GetType(script));
		foreach(FieldInfo field in menu.GetType().GetFields(ownFields))
		{
			if(typeof(Object).IsAssignableFrom(field.FieldType) || field.FieldType.IsArray)
			{
				field.SetValue(menu, made(field.Name, field.FieldType, obj.transform));
			}
		}
		obj.SetActive(true);
		return menu;
	}
	
	private static object made(string name, Type type, Transform parent)
	{
		if(type.IsArray)
		{
			Array array = Array.CreateInstance(type.GetElementType(), 12);
			for(int i = 0; i < 12; i++)
			{
				GameObject holder = new GameObject(name);
				holder.AddComponent<UISprite>();
				holder.transform.parent = parent;
				array.SetValue(made("" + (i + 1), type.GetElementType(), holder.transform), i);
			}
			return array;
		}
		if(!typeof(Component).IsAssignableFrom(type) && type != typeof(GameObject))
		{
			// a Material, AudioClip or AudioSource
			Object asset = (Object)Activator.CreateInstance(type);
			asset.name = name;
			return asset;
		}
		GameObject obj = button(name, parent);
		if(type == typeof(GameObject))
		{
			return obj;
		}
		return type == typeof(UILabel) ? obj.GetComponentInChildren<UILabel>() : obj.GetComponent(type) ?? obj.AddComponent(type);
	}
	
	// as an NGUI button has: a sprite, a button and a child label
	private static GameObject button(string name, Transform parent)
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent;
		obj.AddComponent<UISprite>();
		obj.AddComponent<UIButton>();
		GameObject label = new GameObject("Label");
		label.transform.parent = obj.transform;
		label.AddComponent<UILabel>();
		label.AddComponent<UILocalize>();
		label.AddComponent<TypewriterEffect>();
		return obj;
	}
	
	/// <summary>
	/// The scene: each object, whether it is active, and what it shows; then the loaded scene,
	/// Time.timeScale and the language.
	/// </summary>
	public string Show()
	{
		StringBuilder text = new StringBuilder();
		foreach(GameObject obj in Engine.objects.Where(obj => obj.transform.parent == null))
		{
			show(obj, "", text);
		}
		text.AppendLine("scene: " + (Engine.loadedScene ?? "none") + ", timeScale: " + Time.timeScale + ", language: " + Localization.language);
		return text.ToString();
	}
	
	private static void show(GameObject obj, string indent, StringBuilder text)
	{
		UILabel label = obj.GetComponent<UILabel>();
		if(label != null && label.text == "" && obj.activeSelf)
		{
			return;
		}
		text.Append(indent + obj.name + (obj.activeSelf ? "" : " (inactive)"));
		UISprite sprite = obj.GetComponent<UISprite>();
		UISlider slider = obj.GetComponent<UISlider>();
		Vector3 position = obj.transform.localPosition;
		if(label != null)
		{
			text.Append(" text=\"" + label.text + "\"");
		}
		if(sprite != null && (sprite.spriteName != null || !sprite.enabled))
		{
			text.Append(" sprite" + (sprite.spriteName != null ? "=" + sprite.spriteName : "") + (sprite.enabled ? "" : " (disabled)"));
		}
		if(slider != null)
		{
			text.Append(" value=" + slider.value);
		}
		if(position.x != 0 || position.y != 0 || position.z != 0)
		{
			text.Append(" at " + position);
		}
		foreach(MonoBehaviour script in obj.GetComponents<MonoBehaviour>())
		{
			foreach(FieldInfo field in script.GetType().GetFields(ownFields))
			{
				object asset = field.GetValue(script);
				if(asset is Material material)
				{
					text.Append(" " + field.Name + "=" + (material.mainTexture ? material.mainTexture.name : "none"));
				}
				else if(asset is AudioSource sound && sound.isPlaying)
				{
					text.Append(" " + field.Name + "=playing");
				}
			}
		}
		text.AppendLine();
		foreach(Transform child in obj.transform)
		{
			show(child.gameObject, indent + "  ", text);
		}
	}
}
