// The start: plays the engine's part for the game's scripts. It registers the two scenes that the
// scripts look up, loads the main menu, then runs frames and feeds the commands typed on standard
// input, one a line (see README). It exits with 1 when a script threw or a command failed.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using Pathfinding;
using StateMachine;
using StateMachine.Action.AStar;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static int Main()
	{
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		// Two frames pass before the first command is read. In the first, Frame finds the level
		// queued by LoadLevel and builds the main menu at its end. In the second, the menu's
		// components get Start and their first Update.
		Engine.Frame();
		Engine.Frame();
		bool failed = false;
		// Reading stops at the end of input or at a line that is exactly "quit"; any lines after
		// it are never read.
		for (string line; (line = Console.ReadLine()) != null && line != "quit";)
		{
			// The line is split on single spaces. An empty line gives the one word "", which falls
			// to the default case and counts as a failure.
			var words = line.Split(' ');
			try
			{
				switch (words[0])
				{
					case "frame":
						// "frame" alone runs one frame and "frame 3" runs three. Zero or a
						// negative count runs none, and a count that is not a number throws
						// FormatException, which the catch below reports.
						for (int n = words.Length > 1 ? int.Parse(words[1]) : 1; n > 0; n--)
							Engine.Frame();
						break;
					case "key":
						// Frame clears pressed after OnGUI, so the key reads as down for the next
						// frame only. Enum.Parse here is case-sensitive.
						Engine.pressed.Add(Enum.Parse<KeyCode>(words[1]));
						break;
					case "click":
						// For "click Start Button OnClick", the last word is the message to send
						// and the words between it and the command name the object.
						Named(words, 1).transform.SendMessage(words[^1], SendMessageOptions.DontRequireReceiver);
						break;
					case "set":
						// For "set Player position 1,2,3", the last two words are the member and
						// its value text, and the words before them name the object.
						Set(Named(words, 2), words[^2], words[^1]);
						break;
					case "show":
						Show(Named(words, 0));
						break;
					default:
						throw new ArgumentException("unknown command " + words[0]);
				}
			}
			catch (Exception e)
			{
				// A parse error, a missing object or a reflection failure is printed and marks the
				// run as failed, and reading goes on with the next line.
				Console.WriteLine("error: " + e.Message);
				failed = true;
			}
		}
		// The run also fails when the log holds a line that starts with "Exception", which
		// Engine.Send writes when a script message throws.
		return failed || Engine.log.Any(l => l.StartsWith("Exception")) ? 1 : 0;
	}

	// The object named by the words between the command and the last `trailing` words.
	static GameObject Named(string[] words, int trailing)
	{
		// For the words set, Player, position, 1,2,3 with trailing 2, the code skips 1 and takes
		// 4-1-2 = 1 word, giving "Player". With too few words the name is empty and "no object" is
		// thrown. When several objects share a name, the first one in Engine.objects wins.
		string name = string.Join(" ", words.Skip(1).Take(words.Length - 1 - trailing));
		return Engine.objects.FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("no object " + name);
	}

	static void Set(GameObject target, string member, string text)
	{
		// The transform is tried first, then the other components in order. Only the first one
		// whose type has a public field or property of that name gets the value.
		foreach (Component component in new Component[] { target.transform }.Concat(target.components))
		{
			var field = component.GetType().GetField(member);
			var property = component.GetType().GetProperty(member);
			var type = field?.FieldType ?? property?.PropertyType;
			if (type == null)
				continue;
			// The text is parsed with the invariant culture, so "1.5" reads the same whatever the
			// machine's locale.
			var numbers = text.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
			// A Vector3 member takes the first three numbers: "1,2,3" becomes (1, 2, 3), and fewer
			// than three numbers throw. Any other type converts the whole text, for example "100"
			// into an int field.
			object value = type == typeof(Vector3) ? new Vector3(numbers[0], numbers[1], numbers[2]) : Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
			if (field != null)
				field.SetValue(component, value);
			else
				property.SetValue(component, value);
			return;
		}
		// This is reached only when neither the transform nor any component has a public member of
		// that name.
		throw new ArgumentException("no field " + member + " on " + target.name);
	}

	static void Show(GameObject target)
	{
		Console.WriteLine(target.name + (target.activeSelf ? " (active)" : " (inactive)") + " at " + target.transform.position);
		foreach (var component in target.components)
		{
			var type = component.GetType();
			// IsSubclassOf is false for Component itself, so only members declared by Component
			// subclasses are listed. Property getters run here, and one that throws ends the
			// command as a failure.
			var values = type.GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.DeclaringType.IsSubclassOf(typeof(Component))).Select(f => f.Name + " = " + f.GetValue(component))
				.Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance).Where(p => p.DeclaringType.IsSubclassOf(typeof(Component))).Select(p => p.Name + " = " + p.GetValue(component)));
			Console.WriteLine("  " + type.Name + ": " + string.Join(", ", values));
		}
	}
}

// The two scenes and the resources that the scripts look up, built in code; art is blank.
public static class Scenes
{
	/// <summary>
	/// Register must run before the first LoadLevel, because Load calls the delegate stored under
	/// the level's name. The scene methods run again each time their level loads, building fresh
	/// objects.
	/// </summary>
	public static void Register()
	{
		Engine.scenes["MainMenu"] = MainMenu;
		Engine.scenes["Game"] = Game;
		var database = new ItemDataBaseList();
		// This creates ids 1 to 85 inclusive. Each item has the value 1 and a sprite named
		// item<id>, and a blank 32 by 32 texture is stored under "pack2/item<id>".
		for (int id = 1; id <= 85; id++)
		{
			var icon = new Sprite { name = "item" + id };
			database.itemList.Add(new Item { itemID = id, itemValue = 1, itemIcon = icon });
			Engine.resources["pack2/" + icon.name] = new Texture2D(32, 32) { name = icon.name };
		}
		Engine.resources["ItemDatabase"] = database;
		var prefab = new GameObject("3D Item");
		Child("Model", prefab).AddComponent<Renderer>();
		// An asset, not an object of the scene.
		Engine.objects.Remove(prefab);
		Engine.objects.Remove(prefab.transform.GetChild(0).gameObject);
		Engine.resources["Prefabs/3D Item"] = prefab;
	}

	static void MainMenu()
	{
		Obj("Camera").AddComponent<Camera>().transform.position = new Vector3(0, 0, -10);
		Obj("FBButton").transform.position = new Vector3(-3, -2, 0);
		Obj("AdsManager").AddComponent<AdsManager>();
		LoadingScreen();
		Serialize(Obj("MainMenu").AddComponent<MainMenu>(), "blockSet", new[] { new BlockSet { name = "Blocks", blocks = Blocks() } });
		Serialize(Obj("Background").AddComponent<Background>(), "background", new Texture2D(1024, 1024));
	}

	static void Game()
	{
		var player = Obj("Player", "Player");
		player.transform.position = new Vector3(0, 5, 0);
		var inventories = Obj("Inventory's");
		var playerInventory = player.AddComponent<PlayerInventory>();
		// Panel places each inventory under "Inventory's" and deactivates it, so Each skips its
		// components until something activates it.
		playerInventory.inventory = Panel("Inventory", inventories);
		playerInventory.characterSystem = Panel("Character System", inventories);
		playerInventory.craftSystem = Panel("Craft System", inventories);
		player.AddComponent<Killable>().currentHitPoints = 100;
		player.AddComponent<Animator>();
		player.AddComponent<UnderwaterFog>();
		Obj("HotBar", "HotBar");
		var manager = Obj("GameStateManager");
		manager.AddComponent<GameStateManager>();
		manager.AddComponent<PauseGUI>();
		Obj("PausePanel");
		Obj("Movement Joystick").AddComponent<ETCJoystick>();
		Obj("Panel - Buttons");
		Obj("GameOverPanel");
		var map = Obj("Map");
		map.AddComponent<Map>().blockSet = new BlockSet { name = "Map Blocks", blocks = Blocks() };
		map.AddComponent<WorldGenerator>();
		Obj("Builder").AddComponent<Builder>();
		Obj("InventoryGUI").AddComponent<InventoryGUI>();
		Child("Label", Obj("SelectedBlockButton"));
		LoadingScreen();
		Obj("Water").transform.position = new Vector3(0, 2, 0);
		Obj("EasyTouch");
		Obj("EasyTouchControlsCanvas");
		Readout<UpdateHealth>("Health");
		Readout<UpdateAttack>("Attack Readout");
		Readout<UpdateDefence>("Defence Readout");
		Obj("Attack").AddComponent<InGameWorldVariable>();
		Obj("Defence").AddComponent<InGameWorldVariable>();
		var social = Obj("SocialInteractionManager").AddComponent<SocialInteractionManager>();
		social.facebookPanel = Obj("Facebook Panel");
		social.facebookButton = Obj("Facebook Button");
		social.tweetPanel = Obj("Tweet Panel");
		social.tweetButton = Obj("Tweet Button");
		// The mainInventory getter looks up the Inventory on the "Inventory" panel when it is
		// read, so that panel must already be assigned above.
		social.playerInv = playerInventory.mainInventory;
		var ui = Obj("Side Buttons");
		ui.transform.position = new Vector3(3, 1, 0);
		ui.AddComponent<UIRatioPositionFix>();
		Obj("AstarPath").AddComponent<AstarPath>();
		var monster = Obj("Monster");
		monster.transform.position = new Vector3(5, 0, 5);
		monster.AddComponent<Killable>().currentHitPoints = 50;
		monster.AddComponent<MonsterDropItem>();
		monster.AddComponent<Seeker>();
		monster.AddComponent<CharacterController>();
		// Any parameter left null here is created, with its default if it has one, when the host
		// enters the action in Start.
		monster.AddComponent<StateMachineHost>().actions.Add(new MoveRandom
		{
			repathRate = new FloatParameter { Value = 5 },
			speed = new FloatParameter { Value = 3 },
			rotation = new FloatParameter { Value = 5 },
			threshold = new FloatParameter { Value = 0.5f }
		});
	}

	static GameObject Obj(string name, string tag = "Untagged") { return new GameObject(name) { tag = tag }; }

	static GameObject Child(string name, GameObject parent)
	{
		// The child is made through Obj, so it is also a scene object and is removed with its
		// parent.
		var child = Obj(name);
		child.transform.parent = parent.transform;
		return child;
	}

	static Block[] Blocks() { return new[] { new Block { name = "Air" }, new Block { name = "Grass" }, new Block { name = "Stone" } }; }

	// A persistent overlay whose panel is shown only while a level loads.
	static void LoadingScreen()
	{
		var loading = Obj("LoadingScreen");
		loading.AddComponent<LoadingScreen>();
		loading.AddComponent<UIPanel>().enabled = false;
	}

	static GameObject Panel(string name, GameObject parent)
	{
		var panel = Child(name, parent);
		panel.AddComponent<Inventory>();
		// The panel is deactivated after its Inventory is added, so the component exists but
		// receives no Start or Update while the panel is hidden.
		panel.SetActive(false);
		return panel;
	}

	static void Readout<T>(string name) where T : Component, new()
	{
		var readout = Obj(name);
		readout.AddComponent<T>();
		Child("Text", readout).AddComponent<Text>();
	}

	// Sets a private [SerializeField] field, as the engine does when it loads a scene.
	static void Serialize(object target, string field, object value)
	{
		// GetField finds private fields only on the runtime type itself, not on its base classes.
		// A wrong name makes it return null, and SetValue then throws.
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
	}
}
