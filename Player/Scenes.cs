// Builds the game's two levels for Application.LoadLevel, as Unity's scenes would: every object
// with the public fields its scripts read. The art is a blank placeholder, one atlas of frame
// names and sprites with a size; sounds are clips with a name and a length. Play area: 800 x 480.
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	// The online board's address: a setting that Program and the tests give.
	public static string scoreUrl = "http://127.0.0.1:5055/";
	/// <summary>
	/// Indexed by Engine.Load, so Splash is level 0, the one Program.Start(0) builds, and Level is
	/// level 1.
	/// </summary>
	public static System.Action[] levels = { Splash, Level };
	/// <summary>
	/// Built once, when the class is first used, and shared by both levels and every reload of
	/// them.
	/// </summary>
	static exAtlas atlas = Atlas();

	static exAtlas Atlas()
	{
		// The list order fixes each frame's index: these ten take 0 to 9, the item pairs take 10
		// to 17 (item0 at 10, "item0 lit" at 11, item3 at 16), and the box frames take 18 to 33.
		List<string> frames = new List<string> { "fade", "time bar", "bonus bar", "play", "sfx", "sfx cover", "pause", "resume", "quit", "recap" };
		// The combo matcher lights an item with the frame after its own, and a box fills through
		// the three frames after its own.
		for (int n = 0; n < 4; n++)
			frames.AddRange(new string[] { "item" + n, "item" + n + " lit" });
		// Box n, step s lands at index 18 + 4n + s; for example, box2_1 is at 18 + 8 + 1 = 27.
		for (int n = 0; n < 4; n++)
			for (int step = 0; step < 4; step++)
				frames.Add("box" + n + "_" + step);
		return new exAtlas(frames.ToArray());
	}

	/// <summary>
	/// A MonoBehaviour added here also joins Engine.behaviours, so during Load it gets Awake once
	/// the whole level is built.
	/// </summary>
	static T Add<T>(GameObject o) where T : Component
	{
		return (T)o.AddComponent(typeof(T));
	}

	/// <summary>
	/// Positions are world positions, so a child's x and y here are absolute; the parent only links
	/// the hierarchy that BroadcastMessage and GetComponentsInChildren walk, and carries scale.
	/// </summary>
	static GameObject Make(string name, Transform parent, float x, float y)
	{
		GameObject o = new GameObject(name);
		o.transform.position = new Vector3(x, y, 0);
		o.transform.parent = parent;
		return o;
	}

	/// <summary>
	/// The frame is looked up by name in the shared atlas, so it must be one of the names built in
	/// Atlas.
	/// </summary>
	static exSprite Sprite(string name, Transform parent, float x, float y, string frame, float width)
	{
		exSprite sprite = Add<exSprite>(Make(name, parent, x, y));
		sprite.SetSprite(atlas, atlas.GetIndexByName(frame));
		sprite.width = width;
		return sprite;
	}

	/// <summary>
	/// Extents are half sizes, and BoxCollider.bounds doubles them and multiplies by lossyScale, so
	/// Box(o, 50, 50) under unscaled parents gives 50 x 50 bounds; the .5 depth lets any two
	/// objects at z 0 overlap in z.
	/// </summary>
	static BoxCollider Box(Component o, float width, float height)
	{
		BoxCollider box = Add<BoxCollider>(o.gameObject);
		box.extents = new Vector3(width / 2, height / 2, .5f);
		return box;
	}

	static exSpriteFont Label(string name, Transform parent, float x, float y, string text)
	{
		exSpriteFont label = Add<exSpriteFont>(Make(name, parent, x, y));
		label.text = text;
		return label;
	}

	/// <summary>
	/// The sprite's frame is the button's own name, so name must be an atlas frame: play, sfx,
	/// resume, quit or recap.
	/// </summary>
	static T Button<T>(string name, Transform parent, float x, float y, float width, float height, AudioClip click) where T : Button
	{
		exSprite sprite = Sprite(name, parent, x, y, name, width);
		Box(sprite, width, height);
		T button = Add<T>(sprite.gameObject);
		button.clickSound = click;
		return button;
	}

	static void Splash()
	{
		Add<Camera>(new GameObject("camera"));
		Add<Loading>(new GameObject("loading")).fadeObject = Sprite("fade", null, 400, 240, "fade", 800).gameObject;
	}

	static void Level()
	{
		Add<Camera>(new GameObject("camera"));
		GameObject audio = new GameObject("audio");
		Add<AudioSource>(audio);
		Add<AudioPlayer>(audio);
		Add<TouchHandler>(new GameObject("touch handler"));
		// This one fade sprite is handed to both the game and the menu.
		GameObject fade = Sprite("fade", null, 400, 240, "fade", 800).gameObject;
		Add<HighScore>(new GameObject("high score")).url = scoreUrl;
		// A single click clip is shared by every button of the level.
		AudioClip click = new AudioClip("click", .2f);

		// The game comes before the menu, so that its Start covers the screen before the menu
		// fades it in.
		Game game = Add<Game>(new GameObject("game"));
		Menu menu = Add<Menu>(new GameObject("menu"));
		game.fadeObject = fade;
		game.menu = menu;
		game.countDownSound = new AudioClip("countdown", 3);
		game.gameMusic = new AudioClip("game music", 120);
		game.gameOverSound = new AudioClip("game over", 2);
		game.gameEndMusic = new AudioClip("game end music", 4);

		// Items live about three seconds and launch at least 0.3 s apart, so ten at most fly at once.
		ItemGen generator = Add<ItemGen>(Make("item generator", game.transform, 0, 0));
		generator.comboEffect = .01f;
		generator.multiplierEffect = .05f;
		generator.items = new Item[16];
		for (int i = 0; i < generator.items.Length; i++)
		{
			// i % 4 gives four copies of each of the four item types; for example, item 6 has type
			// 2 and frame item2. All start at (480, -50), below the play area, so look skips them
			// until they move.
			exSprite sprite = Sprite("item" + i % 4, generator.transform, 480, -50, "item" + i % 4, 50);
			Box(sprite, 50, 50);
			Item item = Add<Item>(sprite.gameObject);
			item.itemNumber = i % 4;
			item.worth = 10;
			item.sensitivity = 40;
			generator.items[i] = item;
		}
		game.itemGenerator = generator;

		exSprite[] boxes = new exSprite[4];
		for (int n = 0; n < 4; n++)
		{
			// The boxes sit at x 100, 300, 500 and 700, each 160 wide, leaving 40 px gaps. As
			// triggers, they receive OnTriggerEnter from Engine when a non-trigger item collider
			// starts to overlap them.
			boxes[n] = Sprite("box" + n, game.transform, 100 + 200 * n, 420, "box" + n + "_0", 160);
			Box(boxes[n], 160, 80).isTrigger = true;
			ItemBox box = Add<ItemBox>(boxes[n].gameObject);
			// items[n] is the first item of type n, since n is below 4 and so equals n % 4.
			box.goodObject = generator.items[n].gameObject;
			// This prefix plus a step gives the atlas frames box0_0 to box3_3.
			box.boxName = "box" + n + "_";
		}

		GameObject bonusObject = Make("bonus", game.transform, 0, 0);
		Bonus bonus = Add<Bonus>(bonusObject);
		Bonus_ComboCounter counter = Add<Bonus_ComboCounter>(bonusObject);
		counter.textMesh = Label("combo", bonusObject.transform, 400, 300, "");
		counter.multiplier = Label("multiplier", bonusObject.transform, 40, 470, "x1");
		counter.multiplierGrow = Label("multiplier grow", bonusObject.transform, 400, 260, "");
		// Without these components, gameObject.animation on the two labels would be null.
		Add<Animation>(counter.textMesh.gameObject);
		Add<Animation>(counter.multiplierGrow.gameObject);
		counter.bounceEvery = 5;
		counter.failSound = new AudioClip("fail", .5f);
		counter.comboSounds = new AudioClip[10];
		for (int k = 0; k < counter.comboSounds.Length; k++)
			counter.comboSounds[k] = new AudioClip("combo" + (k + 1), .5f);
		Bonus_ComboMatcher matcher = Add<Bonus_ComboMatcher>(bonusObject);
		matcher.items = new exSprite[4];
		for (int n = 0; n < 4; n++)
			matcher.items[n] = Sprite("match" + n, bonusObject.transform, 250 + 60 * n, 470, "item" + n, 40);
		matcher.goodSound = new AudioClip("good", 1);
		matcher.betterSound = new AudioClip("better", 1);
		matcher.bestSound = new AudioClip("best", 1);
		Bonus_Time timeBonus = Add<Bonus_Time>(bonusObject);
		timeBonus.bonusTime = 5;
		timeBonus.worth = 100;
		timeBonus.hitsRequired = 5;
		timeBonus.bonusSound = new AudioClip("time bonus", 1);
		Bonus_BoxSpriteUpdater updater = Add<Bonus_BoxSpriteUpdater>(bonusObject);
		updater.boxes = boxes;
		// The four bonus behaviours share one object and are listed here in this order.
		bonus.bonusItems = new BonusItem[] { counter, matcher, timeBonus, updater };

		Timer timer = Add<Timer>(Make("timer", game.transform, 0, 0));
		// Both bars share the same position and width, so they draw over each other.
		timer.timeLeftSprite = Sprite("time bar", timer.transform, 100, 10, "time bar", 600);
		timer.bonusTimeSprite = Sprite("bonus bar", timer.transform, 100, 10, "bonus bar", 600);
		// The timer and the combo counter share the same multiplier label.
		timer.multiplier = counter.multiplier;
		timer.boxHandler = updater;
		timer.game = game;
		game.timer = timer;

		ScoreDisplay display = Add<ScoreDisplay>(Make("score display", game.transform, 0, 0));
		display.score = Label("score", display.transform, 640, 470, "0");
		display.points = Label("points", display.transform, 740, 470, "");

		// The pause panel is centred and 300 wide, with resume above quit (y 280 over y 200), each
		// button 200 x 60.
		GameObject quitMenu = Sprite("pause", game.transform, 400, 240, "pause", 300).gameObject;
		Button<Pause_Button_Resume>("resume", quitMenu.transform, 400, 280, 200, 60, click).game = game;
		Button<Pause_Button_Quit>("quit", quitMenu.transform, 400, 200, 200, 60, click).game = game;
		game.quitMenu = quitMenu;

		// The recap's Next button is its panel, kept below the boxes.
		GameOverRecap recap = Add<GameOverRecap>(Make("recap", game.transform, 400, 240));
		// The panel spans x 100 to 700 and y 100 to 340, clear of the boxes, which span y 380 to
		// 460.
		Button<Recap_Button_Next>("recap", recap.transform, 400, 220, 600, 240, click).recap = recap;
		recap.text = Label("recap text", recap.transform, 400, 300, "");
		recap.score = Label("recap score", recap.transform, 400, 240, "");
		recap.scoreObject = recap.score.gameObject;
		recap.newHighScoreSound = new AudioClip("new high score", 2);
		game.scoreMenu = recap;

		exSpriteFont fpsLabel = Label("fps", game.transform, 760, 10, "");
		Add<fps>(fpsLabel.gameObject).text = fpsLabel;

		menu.game = game;
		menu.fadeObject = fade;
		menu.menuMusic = new AudioClip("menu music", 60);
		Button<Menu_Button_Play>("play", menu.transform, 400, 300, 200, 60, click).menu = menu;
		// The cover sprite has the same place and size as the sfx button.
		Button<Menu_Button_SFX>("sfx", menu.transform, 740, 60, 80, 80, click).buttonCover = Sprite("sfx cover", menu.transform, 740, 60, "sfx cover", 80).gameObject;
		for (int row = 0; row < 5; row++)
		{
			// Rows 0 to 4 land at y 200, 170, 140, 110 and 80. These five rows match the default
			// HighScore.rows, and ChartPosition runs from 0 to 4.
			float y = 200 - 30 * row;
			Add<HS_offlineName>(Label("offline name " + row, menu.transform, 120, y, "").gameObject).ChartPosition = row;
			Add<HS_offlineScore>(Label("offline score " + row, menu.transform, 260, y, "").gameObject).ChartPosition = row;
			Add<HS_onlineName>(Label("online name " + row, menu.transform, 480, y, "").gameObject).ChartPosition = row;
			Add<HS_onlineScore>(Label("online score " + row, menu.transform, 620, y, "").gameObject).ChartPosition = row;
		}
		exSpriteFont rank = Label("rank", menu.transform, 550, 230, "");
		Add<HS_rank>(rank.gameObject).rank = rank;
	}
}
