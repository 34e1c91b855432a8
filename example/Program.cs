// The start: plays the part of the editor's scenes and of the player's taps.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

static class Program {
	/// <summary>
	/// Scene index last built, -1 before any; when it differs from Application.loadedLevel, Build
	/// runs.
	/// </summary>
	static int built=-1;
	static GameObject first;
	static Menu menu;
	static GMenu gMenu;
	static Controll player;
	/// <summary>
	/// Build does not reset Terra and the decorations, but they are read only while gMenu is set.
	/// </summary>
	static Terra terra;
	static Rotate rotate;
	static Scale scale;
	static Strelka strelka;
	static ColorA colorA;

	static void Main(string[] args) {
		Application.levels=new[]{"menu","tutorial","level","lvl"};
		PlayerPrefs.SetInt("fon",1);
		PlayerPrefs.SetInt("lvl",4);
		// Each tap is either a scene index or the name of a public parameterless method on the
		// current scene's menu.
		string[] taps=args.Length>0 ? args : "Play Pause PauseOff Pause PauseOff Pause PauseOff OpenShop CloseShop GoToMap".Split(' ');
		// The leading "0" loads the menu, since no object exists before the first load.
		foreach (string tap in new[]{"0"}.Concat(taps)) {
			int scene;
			MonoBehaviour buttons=(MonoBehaviour)gMenu ?? menu;
			// A number only requests the load, which happens when the next frame ends. A method
			// returning IEnumerator is started as a coroutine so that it runs past its first
			// yield.
			if (int.TryParse(tap,out scene)) {Application.LoadLevel(scene);
			} else if (buttons.GetType().GetMethod(tap).ReturnType==typeof(IEnumerator)) {buttons.StartCoroutine(tap);
			} else {buttons.GetType().GetMethod(tap).Invoke(buttons,null);}
			// Sixty one-frame runs make one second. At 10*deltaTime a frame, the player moves 10
			// units a second at timeScale 1 and about 0.001 at 0.0001.
			for (int i=0; i<60; i++) {
				if (player!=null) {player.transform.position+=new Vector3(10*Time.deltaTime,0,0);}
				// The (object) test asks whether first was ever set, while first==null is also
				// true once first is destroyed. That catches a reload of the same index.
				Engine.Run(1/60f);
				// A load destroys the scene's first object, or changes the scene.
				if (built!=Application.loadedLevel || (object)first!=null && first==null) {Build();}
			}
			GameObject music=GameObject.FindGameObjectWithTag("sound");
			// Read again, as the tap may have changed the scene.
			buttons=(MonoBehaviour)gMenu ?? menu;
			Console.WriteLine($"{tap}: {built} {Application.levels[built]}, timeScale {Time.timeScale}, music {music!=null && music.GetComponent<AudioSource>().isPlaying}"
				+(gMenu==null ? "" : $", panels {string.Concat(gMenu.panel.Select(p=>p.activeSelf ? 1 : 0))}{(gMenu.pausePanel.activeSelf ? "+pause" : "")}, pause {player.pause}"
					+$", segments {terra.rasstOtNachala/terra.dlinaTerra}, angle {rotate.transform.rotation.eulerAngles.z:0.#}, scale {scale.transform.localScale.x:0.##}"
					+$", x {strelka.transform.localPosition.x:0.##}, alpha {colorA.GetComponent<SpriteRenderer>().color.a:0.##}")
				+$", clicks {buttons?.GetComponent<AudioSource>().played.Count}, event '{LANRIDORFlurry.Instance.events.LastOrDefault()}'"
				+$", ended '{LANRIDORFlurry.Instance.endedEvents.LastOrDefault()}', ads {GBNHZshow.Instance.shown}");
		}
	}

	// Builds the objects of the scene just loaded, with the fields that its scene file sets.
	static void Build() {
		// The old references are dropped first, because the load has destroyed their objects.
		// Index 3 builds nothing and leaves first null.
		built=Application.loadedLevel;
		first=null; menu=null; gMenu=null; player=null;
		if (built==0) {
			first=new GameObject("Menu");
			menu=first.AddComponent<Menu>();
			menu.buttonClick=first.AddComponent<AudioSource>(); menu.click=new AudioClip();
			GameObject music=Prefab("Music");
			music.tag="sound"; music.AddComponent<AudioSource>(); music.AddComponent<Music>();
			first.AddComponent<MP>().pref=new[]{music};
			new GameObject("Image").AddComponent<Image>().gameObject.AddComponent<uiImage>().sprite=new[]{new Sprite(),new Sprite()};
			fon back=new GameObject("fon").AddComponent<fon>();
			back.obj=new[]{new GameObject("back").AddComponent<SpriteRenderer>(),new GameObject("front").AddComponent<SpriteRenderer>()};
			back.sprit=new[]{new Sprite(),new Sprite()};
		} else if (built<3) {
			first=new GameObject("GMenu");
			gMenu=first.AddComponent<GMenu>();
			gMenu.buttonClick=first.AddComponent<AudioSource>(); gMenu.click=new AudioClip();
			// Game (0) and over (2) start shown, while paused (1) and shop (3) start hidden; the
			// printed panels follow this order.
			gMenu.panel=new[]{new GameObject("game"),Prefab("paused"),new GameObject("over"),Prefab("shop")};
			gMenu.pausePanel=Prefab("pause");
			player=new GameObject("player").AddComponent<Controll>();
			player.chekPoint=new GameObject("chekPoint");
			terra=new GameObject("Terra").AddComponent<Terra>();
			terra.TerrPrefab=new[]{Prefab("hills"),Prefab("bridge")};
			terra.curTerr=new GameObject("start"); terra.Player=player.transform; terra.Game=new GameObject("Game");
			terra.dlinaTerra=10; terra.destroy=true;
			rotate=Decoration<Rotate>(); rotate.speed=90; rotate.time=1;
			scale=Decoration<Scale>(); scale.ScaleValue=0.5f; scale.time=1;
			strelka=Decoration<Strelka>(); strelka.xx=1; strelka.speed=2; strelka.time=1;
			colorA=Decoration<ColorA>(); colorA.speed=5; colorA.thisGameObject=true;
			goodObj good=Decoration<goodObj>();
			good.StartCoroutine(good.Color());
		}
	}

	// A hidden object: a prefab, or a panel that is not shown.
	static GameObject Prefab(string name) {
		GameObject prefab=new GameObject(name);
		// The frame loop skips an inactive object, so its scripts get no Awake until it is shown.
		prefab.SetActive(false);
		return prefab;
	}

	static T Decoration<T>() where T : Component, new() {
		GameObject decoration=new GameObject(typeof(T).Name);
		// The renderer is added first so it is present when T wakes next frame; the report reads
		// colorA's renderer.
		decoration.AddComponent<SpriteRenderer>();
		return decoration.AddComponent<T>();
	}
}
