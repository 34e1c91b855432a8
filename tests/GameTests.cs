/*
 * xUnit checks of the game's scripts: each test builds its objects by hand, steps frames with
 * Engine.Run, and asserts on fields, the last analytics event, the ad count or the loaded scene.
 * Parallel runs are off because the engine's object list, Time, PlayerPrefs and the analytics and
 * ad singletons are static and shared. For that reason, ad counts are compared as differences and
 * events by their last entry. A requested load happens only when the next frame ends, so tests
 * check the old scene before running a frame.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization=true)]

public class GameTests {
	static LANRIDORFlurry flurry=LANRIDORFlurry.Instance;

	// Each test starts from a scene of its own: the load clears the last test's objects, and the music it kept goes too.
	public GameTests() {
		Application.levels=new[]{"menu","tutorial","level","lvl"};
		Application.LoadLevel(0);
		Engine.Run(1/60f);
		// Music marked to survive loads outlasts the load above. Destroy removes it from the
		// object list at once, so the loop ends when none is left.
		for (GameObject music; (music=GameObject.FindGameObjectWithTag("sound"))!=null;) {Object.Destroy(music);}
		// The shop test leaves the game paused, with timeScale at 0.0001.
		Time.timeScale=1;
	}

	static T Add<T>() where T : Component, new() { return new GameObject(typeof(T).Name).AddComponent<T>(); }

	static GameObject Prefab(string tag) {
		GameObject prefab=new GameObject("prefab");
		prefab.tag=tag;
		prefab.SetActive(false);
		return prefab;
	}

	// The scene of a level, from scene index: the game menu with its panels, and the player.
	static GMenu Level(int scene) {
		Application.LoadLevel(scene);
		Engine.Run(1/60f);
		GMenu menu=Add<GMenu>();
		menu.buttonClick=menu.gameObject.AddComponent<AudioSource>();
		menu.panel=new[]{new GameObject("game"),Prefab("paused"),new GameObject("over"),Prefab("shop")};
		menu.pausePanel=Prefab("pause");
		Add<Controll>();
		Engine.Run(1/60f);
		return menu;
	}

	/// <summary>
	/// Play's load waits for the end of the frame: the scene is still 0 right after the tap, then
	/// 1. The menu, destroyed by the load, then compares equal to null.
	/// </summary>
	[Fact]
	public void PlayClicksReportsAndLoadsTheTutorialOnceTheFrameEnds() {
		Menu menu=Add<Menu>();
		menu.buttonClick=menu.gameObject.AddComponent<AudioSource>(); menu.click=new AudioClip();
		menu.Play();
		Assert.Equal(new[]{menu.click},menu.buttonClick.played);
		Assert.Equal("Tap Play Game MM",flurry.events.Last());
		Assert.Equal(0,Application.loadedLevel);
		Engine.Run(1/60f);
		Assert.Equal(1,Application.loadedLevel);
		Assert.True(menu==null);
	}

	[Fact]
	public void PauseStopsTheGameUntilPauseOffAndEveryThirdPauseShowsAnAd() {
		GMenu menu=Level(1);
		Controll player=Object.FindObjectOfType<Controll>();
		int ads=GBNHZshow.Instance.shown;
		// pause/3 is integer division: pauses 1 and 2 show no ad, 3 shows one, and 6 shows a
		// second.
		for (int pause=1; pause<=6; pause++) {
			menu.Pause();
			Assert.True(menu.pausePanel.activeSelf && menu.panel[1].activeSelf && !menu.panel[0].activeSelf && player.pause);
			Assert.Equal(0.0001f,Time.timeScale);
			Assert.Equal(ads+pause/3,GBNHZshow.Instance.shown);
			menu.PauseOff();
			Assert.True(!menu.pausePanel.activeSelf && !menu.panel[1].activeSelf && menu.panel[0].activeSelf && !player.pause);
			Assert.Equal(1,Time.timeScale);
		}
	}

	[Theory]
	[InlineData(2,"Play Level 7")]
	[InlineData(1,"Tutorial")]
	public void GoToMapEndsTheSceneEventAndLoadsTheMapOnceTheFrameEnds(int scene, string ended) {
		// lvl is 6 while the scene starts and 9 at the tap, so the expected "Play Level 7" for
		// scene 2 cannot come from the value at tap time.
		PlayerPrefs.SetInt("lvl",6);
		GMenu menu=Level(scene);
		PlayerPrefs.SetInt("lvl",9);
		menu.GoToMap();
		Assert.Equal(ended,flurry.endedEvents.Last());
		Assert.Equal("Tap Map",flurry.events.Last());
		Assert.Equal(scene,Application.loadedLevel);
		Engine.Run(1/60f);
		Assert.Equal(3,Application.loadedLevel);
	}

	[Fact]
	public void GoToMenuLoadsTheMenuAndReplayTheSameScene() {
		GMenu menu=Level(2);
		menu.Replay();
		Assert.Equal("Tap Replay PW",flurry.events.Last());
		Engine.Run(1/60f);
		Assert.True(menu==null);
		Assert.Equal(2,Application.loadedLevel);
		Level(2).GoToMenu();
		Assert.Equal("Tap Main Menu PW",flurry.events.Last());
		Engine.Run(1/60f);
		Assert.Equal(0,Application.loadedLevel);
	}

	[Fact]
	public void ShopOpensAndClosesAndAdsShowAtOnceOrAfterThreeRealSeconds() {
		GMenu menu=Level(1);
		menu.OpenShop();
		Assert.True(menu.panel[3].activeSelf);
		menu.CloseShop();
		Assert.False(menu.panel[3].activeSelf);
		int ads=GBNHZshow.Instance.shown;
		menu.ReklamaShow();
		Assert.Equal(ads+1,GBNHZshow.Instance.shown);
		menu.Pause();
		// Pause sets timeScale to 0.0001, so scaled time barely moves. 2.9 s is 174 frames, short
		// of three real seconds, and 0.2 s more makes 186.
		menu.StartCoroutine(menu.ReklamaShop());
		Engine.Run(2.9f);
		Assert.Equal(ads+1,GBNHZshow.Instance.shown);
		Engine.Run(0.2f);
		Assert.Equal(ads+2,GBNHZshow.Instance.shown);
	}

	[Theory]
	[InlineData(false,false)]
	[InlineData(true,false)]
	[InlineData(false,true)]
	public void ColorAPulsesBetweenAlmostFourTenthsAndOneAndTurnsOpaqueWhiteWhenStopped(bool ui, bool text) {
		GameObject obj=new GameObject("pulse");
		System.Func<Color> color;
		if (text) {Text t=obj.AddComponent<Text>(); color=()=>t.color;
		} else if (ui) {Image i=obj.AddComponent<Image>(); color=()=>i.color;
		} else {SpriteRenderer s=obj.AddComponent<SpriteRenderer>(); color=()=>s.color;}
		ColorA pulse=obj.AddComponent<ColorA>();
		pulse.speed=5; pulse.UI=ui; pulse.Text=text; pulse.thisGameObject=true;
		List<float> alpha=new List<float>();
		// Eighty frames give time for a fall and a rise. The lowest alpha must lie between
		// 0.4-10/255, about 0.361, and 0.4.
		for (int frame=0; frame<80; frame++) {Engine.Run(1/60f); alpha.Add(color().a);}
		float least=alpha.Min();
		Assert.InRange(least,0.4f-2*5/255f,0.4f);
		Assert.True(alpha.Skip(alpha.IndexOf(least)).Max()>=1);
		Assert.True(color().a<1);
		// Deactivating the object restores opaque white; the Text case ends here without Drop.
		obj.SetActive(false);
		Assert.Equal(new Color(1,1,1,1),color());
		if (text) {return;}
		obj.SetActive(true);
		Engine.Run(0.5f);
		// Drop disables the component at once, and half a second later the colour is opaque white.
		pulse.Drop();
		Assert.False(pulse.enabled);
		Engine.Run(0.5f);
		Assert.Equal(new Color(1,1,1,1),color());
	}

	[Theory]
	[InlineData(false,1)]
	[InlineData(true,-1)]
	public void RotateTurnsForItsTimeThenBack(bool rot, float way) {
		Rotate rotate=Add<Rotate>();
		rotate.speed=90; rotate.time=1; rotate.rot=rot;
		// With speed 90 and time 1, the object turns about 90 degrees in one second and is back
		// near 0 after the next. rot turns it the other way, so way flips the sign.
		Engine.Run(1);
		Assert.InRange(way*rotate.transform.rotation.eulerAngles.z,85,95);
		Engine.Run(1);
		Assert.InRange(way*rotate.transform.rotation.eulerAngles.z,-10,10);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ScaleGrowsForItsTimeThenShrinksAndRestartsFromItsFirstScale(bool left) {
		Scale scale=Add<Scale>();
		scale.transform.localScale=new Vector3(2,2,1);
		scale.ScaleValue=0.5f; scale.time=1; scale.up=true; scale.left=left;
		// Half a second of growth is undone by hiding and showing the object, which restores the
		// scale of 2.
		Engine.Run(0.5f);
		scale.gameObject.SetActive(false);
		scale.gameObject.SetActive(true);
		Assert.Equal(new Vector3(2,2,1),scale.transform.localScale);
		// One second at ScaleValue 0.5 grows x from 2 to about 2.5, and with left, y stays exactly
		// 2. The next second returns x to about 2.
		Engine.Run(1);
		Assert.InRange(scale.transform.localScale.x,2.45f,2.55f);
		Assert.InRange(scale.transform.localScale.y,left ? 2 : 2.45f,left ? 2 : 2.55f);
		Engine.Run(1);
		Assert.InRange(scale.transform.localScale.x,1.95f,2.05f);
	}

	[Theory]
	[InlineData(false,3)]
	[InlineData(true,1)]
	public void StrelkaMovesToItsOffsetThenBack(bool left, float endX) {
		Strelka arrow=Add<Strelka>();
		arrow.transform.localPosition=new Vector3(2,3,0);
		arrow.xx=1; arrow.yy=0.5f; arrow.speed=2; arrow.time=1; arrow.left=left;
		// After one second the offset (1, 0.5) moves the arrow from (2, 3) to (3, 3.5), or to x 1
		// with left. The next second brings it back.
		Engine.Run(1);
		Assert.Equal(endX,arrow.transform.localPosition.x,3);
		Assert.Equal(3.5f,arrow.transform.localPosition.y,3);
		Engine.Run(1);
		Assert.Equal(2,arrow.transform.localPosition.x,3);
		Assert.Equal(3,arrow.transform.localPosition.y,3);
	}

	[Theory]
	[InlineData(false,false)]
	[InlineData(true,false)]
	[InlineData(false,true)]
	public void TerraPlacesTheNextSegmentAndDestroysTheRetiredOne(bool destroy, bool bonus) {
		Controll player=Add<Controll>();
		player.chekPoint=new GameObject("chekPoint");
		GameObject world=new GameObject("world"), level=new GameObject("level");
		level.transform.parent=world.transform;
		Terra terra=Add<Terra>();
		terra.transform.parent=level.transform;
		terra.TerrPrefab=new[]{Prefab("segment")};
		terra.curTerr=new GameObject("start");
		terra.curTerr.transform.position=new Vector3(0,1,2);
		terra.Player=player.transform; terra.Game=new GameObject("Game");
		terra.dlinaTerra=10; terra.destroy=destroy; terra.bonus=bonus;
		GameObject start=terra.curTerr;
		System.Action<float> move=x=>{player.transform.position=new Vector3(x,0,0); Engine.Run(1/60f);};
		// Each move sets the player's x and runs one frame. At 7.4 the start segment is still
		// current; at 7.5 the next one appears 10 further in x, with the start's y and z.
		move(7.4f);
		Assert.Same(start,terra.curTerr);
		move(7.5f);
		GameObject second=terra.curTerr;
		Assert.Equal(new Vector3(10,1,2),second.transform.position);
		// The new segment's parent is Game with destroy, else Terra's grandparent with bonus, else
		// the checkpoint.
		Assert.Same(destroy ? terra.Game.transform : bonus ? world.transform : player.chekPoint.transform,second.transform.parent);
		move(17.5f);
		// The start segment survives at 26 and is gone at 26.1 only with destroy; the second
		// segment is kept through 27.5.
		move(26);
		Assert.True(start!=null);
		move(26.1f);
		Assert.Equal(destroy,start==null);
		move(27.5f);
		Assert.True(second!=null);
	}

	[Fact]
	public void FonGivesEveryRendererTheSavedBackground() {
		fon back=Add<fon>();
		back.obj=new[]{Add<SpriteRenderer>(),Add<SpriteRenderer>()};
		back.sprit=new[]{new Sprite(),new Sprite()};
		Engine.Run(1/60f);
		Assert.All(back.obj,r=>Assert.Same(back.sprit[0],r.sprite));
		PlayerPrefs.SetInt("fon",1);
		back.Chanje();
		Assert.All(back.obj,r=>Assert.Same(back.sprit[1],r.sprite));
	}

	[Theory]
	[InlineData(SystemLanguage.Russian,0)]
	[InlineData(SystemLanguage.Unknown,1)]
	public void UiImageShowsTheSpriteOfTheLanguage(SystemLanguage language, int sprite) {
		// systemLanguage is a writable field in this engine, so the test picks the language:
		// Russian gives sprite 0, any other gives sprite 1.
		Application.systemLanguage=language;
		uiImage image=Add<Image>().gameObject.AddComponent<uiImage>();
		image.sprite=new[]{new Sprite(),new Sprite()};
		Engine.Run(1/60f);
		Assert.Same(image.sprite[sprite],image.GetComponent<Image>().sprite);
	}

	[Fact]
	public void MPSpawnsTheMusicOnceAndItPlaysOnAcrossLoads() {
		System.Func<GameObject> music=()=>{GameObject prefab=Prefab("sound"); prefab.AddComponent<AudioSource>(); prefab.AddComponent<Music>(); return prefab;};
		Add<MP>().pref=new[]{music()};
		Engine.Run(2/60f);
		GameObject playing=GameObject.FindGameObjectWithTag("sound");
		Assert.True(playing.GetComponent<AudioSource>().isPlaying);
		Application.LoadLevel(0);
		Engine.Run(1/60f);
		Assert.True(playing!=null);
		Add<MP>().pref=new[]{music()};
		Engine.Run(2/60f);
		// Destroy acts at once here, so a null shows that no other active object tagged sound
		// exists.
		Object.Destroy(playing);
		Assert.Null(GameObject.FindGameObjectWithTag("sound"));
		playing.GetComponent<Music>().Drop();
		Assert.Equal(300,playing.GetComponent<Music>().timer);
	}

	[Fact]
	public void GoodObjFlashesWhiteThenStaysYellow() {
		SpriteRenderer sprite=Add<SpriteRenderer>();
		sprite.color=new Color(0,0,0,0);
		goodObj good=sprite.gameObject.AddComponent<goodObj>();
		// The coroutine runs to its first yield inside StartCoroutine, so the colour is white
		// before any frame. It turns yellow between 0.9 and 1.1 seconds.
		good.StartCoroutine(good.Color());
		Assert.Equal(new Color(1,1,1,1),sprite.color);
		Engine.Run(0.9f);
		Assert.Equal(new Color(1,1,1,1),sprite.color);
		Engine.Run(0.2f);
		Assert.Equal(new Color(1,1,0,1),sprite.color);
	}
}
