using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Runs the game as Player does: its scenes, its typed commands and 1/30 s frames, with the
// statics as a new start of the program has them, a PlayerPrefs file of its own and, unless a test
// starts the board, an online board that does not answer.
public class Play
{
	protected List<string> sounds = new List<string>();

	public Play()
	{
		PlayerPrefs.file = Path.GetTempFileName();
		TcpListener closed = new TcpListener(IPAddress.Loopback, 0);
		closed.Start();
		Scenes.scoreUrl = "http://127.0.0.1:" + ((IPEndPoint)closed.LocalEndpoint).Port + "/";
		closed.Stop();
		Globals.Reset();
		AudioPlayer.sfx = true;
		AudioPlayer.music = true;
		Item.flickVelocity = 1000;
		Engine.Pointer(0, 0, false);
		Engine.onSound = sounds.Add;
	}

	protected static string Do(params string[] commands)
	{
		string output = "";
		foreach (string command in commands)
			output += Program.Command(command);
		return output;
	}

	protected static T Find<T>() where T : Object
	{
		return (T)Object.FindObjectsOfType(typeof(T))[0];
	}

	protected static ItemBox Box(int itemNumber)
	{
		return ((ItemBox[])Object.FindObjectsOfType(typeof(ItemBox))).First(box => ((Item)box.goodObject.GetComponent(typeof(Item))).itemNumber == itemNumber);
	}

	protected static string Frame(exSprite sprite)
	{
		return sprite.atlas.frames[sprite.index];
	}

	// From the menu at the start of level 1, through the Play button, to items flying.
	protected static void Round()
	{
		Program.Start(1);
		Do("wait 1", "tap 400 300", "wait 6.1");
	}

	// Waits for a flying item with no other near it, near the box offset boxes on from its own.
	protected static Item Lone(int offset)
	{
		for (int tries = 0; tries < 300; tries++)
		{
			Item[] items = (Item[])Object.FindObjectsOfType(typeof(Item));
			foreach (Item item in items)
			{
				Vector3 p = item.transform.position;
				if (item.enabled && p.y > 100 && p.y < 250 && System.Math.Abs(Box((item.itemNumber + offset) % 4).transform.position.x - p.x) < 250 && items.All(o => o == item || !o.enabled || System.Math.Abs(o.transform.position.x - p.x) + System.Math.Abs(o.transform.position.y - p.y) > 120))
					return item;
			}
			Do("wait 0.1");
		}
		throw new System.Exception("no lone item");
	}

	// Drags such an item a quarter of the way to that box.
	protected static Item Flick(int offset)
	{
		Item item = Lone(offset);
		Vector3 p = item.transform.position;
		Vector3 b = Box((item.itemNumber + offset) % 4).transform.position;
		Do(string.Format(CultureInfo.InvariantCulture, "drag {0} {1} {2} {3}", p.x, p.y, p.x + (b.x - p.x) / 4, p.y + (b.y - p.y) / 4));
		return item;
	}
}
