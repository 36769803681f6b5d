// The host's part of the game: the first scene holds the game's start (Main), frames run at 30 a
// second of game time (paced to real time only while a request is in flight), every outside host
// the game calls is answered by the local stand-in server, and typed lines drive the input and the
// web page's commands.
// Standard output carries only the Player's replies; the game's log goes to standard error.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using iGUI;
using UnityEngine;

public static class Program
{
	const string StartClass = "Main";
	/// <summary>Game time the start gets before the first typed line is read.</summary>
	const float StartupSeconds = 20f;
	/// <summary>Game time each command gets to take effect.</summary>
	const float SettleSeconds = 1f;
	/// <summary>Frames a drag takes to move from its start to its end.</summary>
	const int DragSteps = 5;
	/// <summary>The object the web page sends its commands to (OnCommand).</summary>
	const string PageObject = "_DeepLinkingSupport";
	/// <summary>The commands, as the ready line and an unknown command's error list them.</summary>
	const string Commands = "tap NAME [N], drag NAME TARGET, type TEXT, key KEYCODE, wait SECONDS, page COMMAND, dump, quit";

	static TextWriter reply;

	/// <summary>
	/// Player [PORT]: PORT is where the stand-in server (stubs/GameServer) listens, 8080 by default.
	/// With WEB_PLAYER=1 in the environment the engine runs as a web player (Application.isWebPlayer),
	/// else as the editor; PAGE_URL, when set, is the address of the page it runs in
	/// (Application.absoluteURL), e.g. an invite link with request_ids.
	/// </summary>
	public static int Main(string[] args)
	{
		int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
		reply = System.Console.Out;
		System.Console.SetOut(System.Console.Error);
		EngineHost.IsWebPlayer = Environment.GetEnvironmentVariable("WEB_PLAYER") == "1";
		EngineHost.AbsoluteURL = Environment.GetEnvironmentVariable("PAGE_URL") ?? EngineHost.AbsoluteURL;

		EngineHost.HostMap["*"] = "127.0.0.1:" + port;
		// The start class is looked up by name, as the engine finds a scene's scripts.
		Type start = typeof(iGUIRoot).Assembly.GetType(StartClass);
		if (start == null)
		{
			reply.WriteLine("error: the game's start class " + StartClass + " is not in the build");
			return 1;
		}
		EngineHost.FirstScene = () => new GameObject(StartClass).AddComponent(start);
		Application.LoadLevel(0);
		EngineHost.RunFor(StartupSeconds);
		reply.WriteLine("ready: " + Commands);

		string line;
		while (!EngineHost.QuitRequested && (line = System.Console.In.ReadLine()) != null)
		{
			line = line.Trim();
			if (line.Length == 0)
			{
				continue;
			}
			int space = line.IndexOf(' ');
			string command = space < 0 ? line : line.Substring(0, space);
			string argument = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
			reply.WriteLine("> " + line);
			if (command == "quit")
			{
				break;
			}
			try
			{
				Run(command, argument);
			}
			catch (Exception e)
			{
				reply.WriteLine("error: " + e.Message);
			}
		}
		return 0;
	}

	static void Run(string command, string argument)
	{
		switch (command)
		{
			case "tap":
				string[] words = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				iGUIElement element = Find(words.Length > 0 ? words[0] : argument, words.Length > 1 ? int.Parse(words[1]) : 1);
				Vector2 centre = element.getAbsoluteRect().center;
				EngineHost.Tap(centre.x, centre.y);
				EngineHost.RunFor(SettleSeconds);
				reply.WriteLine("tapped " + Describe(element));
				break;
			case "drag":
				string[] names = argument.Split(' ', StringSplitOptions.RemoveEmptyEntries);
				if (names.Length != 2)
				{
					reply.WriteLine("error: drag NAME TARGET");
					return;
				}
				iGUIElement from = Find(names[0], 1), to = Find(names[1], 1);
				Drag(from.getAbsoluteRect().center, to.getAbsoluteRect().center);
				EngineHost.RunFor(SettleSeconds);
				reply.WriteLine("dragged " + Describe(from) + " to " + Describe(to));
				break;
			case "type":
				EngineHost.TypeText(argument);
				EngineHost.RunFor(SettleSeconds);
				reply.WriteLine("typed " + argument.Length + " characters");
				break;
			case "key":
				EngineHost.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), argument, true));
				EngineHost.RunFor(SettleSeconds);
				reply.WriteLine("pressed " + argument);
				break;
			case "wait":
				EngineHost.RunFor(float.Parse(argument, CultureInfo.InvariantCulture));
				reply.WriteLine("waited " + argument + " s");
				break;
			case "page":
				GameObject page = GameObject.Find(PageObject);
				if (page == null)
				{
					reply.WriteLine("error: no page object " + PageObject + " (the web player has one)");
					return;
				}
				page.SendMessage("OnCommand", argument);
				EngineHost.RunFor(SettleSeconds);
				reply.WriteLine("sent " + argument + " to the page object");
				break;
			case "dump":
				foreach (iGUIElement e in EnabledElements())
				{
					reply.WriteLine(Describe(e));
				}
				break;
			default:
				reply.WriteLine("error: unknown command " + command + " (" + Commands + ")");
				break;
		}
	}

	/// <summary>
	/// The Nth (from 1) enabled element whose name or variableName is NAME, in dump order.
	/// </summary>
	static iGUIElement Find(string name, int n)
	{
		iGUIElement element = EnabledElements().Where(e => e.variableName == name || e.name == name).Skip(n - 1).FirstOrDefault();
		if (element == null)
		{
			throw new InvalidOperationException("no enabled element " + name + (n > 1 ? " " + n : string.Empty));
		}
		return element;
	}

	/// <summary>
	/// Presses at one point, moves the mouse to the other over a few frames and lets go there.
	/// </summary>
	static void Drag(Vector2 start, Vector2 end)
	{
		EngineHost.MouseDown(start.x, start.y);
		EngineHost.RunFrame();
		for (int step = 1; step <= DragSteps; step++)
		{
			Vector2 at = Vector2.Lerp(start, end, (float)step / DragSteps);
			EngineHost.MoveMouse(at.x, at.y);
			EngineHost.RunFrame();
		}
		EngineHost.MouseUp(end.x, end.y);
		EngineHost.RunFrame();
	}

	/// <summary>
	/// The iGUI elements on screen that are enabled along with every element and root above them,
	/// the topmost root (lowest depth) first, each root's elements in their order.
	/// </summary>
	static IEnumerable<iGUIElement> EnabledElements()
	{
		return EngineHost.SceneObjects.Where(o => o.activeInHierarchy)
			.SelectMany(o => o.GetComponents<iGUIElement>())
			.Where(e => !(e is iGUIRoot) && e.root != null && IsEnabled(e))
			.OrderBy(e => e.root == null ? 0 : e.root.depth);
	}

	static bool IsEnabled(iGUIElement element)
	{
		for (Transform t = element.transform; t != null; t = t.parent)
		{
			foreach (iGUIElement e in t.GetComponents<iGUIElement>())
			{
				if (!e.enabled)
				{
					return false;
				}
			}
		}
		return true;
	}

	static string Describe(iGUIElement element)
	{
		string name = string.IsNullOrEmpty(element.variableName) ? element.name : element.variableName;
		// A text field or text area shows what is typed or written into it, its value.
		string shown = element is iGUITextfield ? ((iGUITextfield)element).value : element is iGUITextarea ? ((iGUITextarea)element).value : element.label == null ? null : element.label.text;
		string text = string.IsNullOrEmpty(shown) ? string.Empty : " \"" + shown.Replace("\n", "\\n") + "\"";
		return element.GetType().Name + " " + name + text;
	}
}
