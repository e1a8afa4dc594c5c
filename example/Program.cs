using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: makes each level's objects with the fields the Inspector would set,
/// feeds a line of standard input a frame as the keys and buttons held, and prints the state.
/// </summary>
public static class Program {

	static readonly string[] Buttons = { "ButtonA", "ButtonB", "ButtonX", "ButtonY" };
	static readonly string[] Clicks = { "Jugar", "Controles", "Creditos", "Volver", "Salir" };

	public static void Main (string[] args) {
		bool quit = false;
		Application.quitting += delegate { quit = true; };
		if(!Open(args.Length > 0 ? args[0] : "Menu")) return;
		for(string line; (line = Console.ReadLine()) != null; ){
			Frame(line);
			if(quit || !Build()) return;
			Console.WriteLine(State());
		}
	}

	public static bool Open (string level) {
		Application.LoadLevel(level);
		return Build();
	}

	/// <summary>Holds the keys and buttons the line names, clicks the menu buttons it names, and steps one frame.</summary>
	public static void Frame (string line) {
		Input.keys.Clear();
		Input.buttons.Clear();
		GameObject menu = GameObject.Find("Menu Manager");
		foreach(string word in line.Split(' ', StringSplitOptions.RemoveEmptyEntries)){
			if(Array.IndexOf(Buttons, word) >= 0){
				Input.buttons.Add(word);
			}else if(Enum.TryParse(word, out KeyCode key)){
				Input.keys.Add(key);
			}else if(menu != null && Array.IndexOf(Clicks, word) >= 0){
				typeof(MenuManager).GetMethod(word).Invoke(menu.GetComponent<MenuManager>(), null);
			}else {
				Console.Error.WriteLine("not a key, button or menu button here: " + word);
			}
		}
		Engine.Step();
	}

	/// <summary>Makes the loaded level's objects once a load has emptied it; false for a level no script runs.</summary>
	static bool Build () {
		if(Engine.objects.Count > 0) return true;
		switch(Application.loadedLevelName){
		case "Menu": case "Controles": case "Creditos":
			Make("Menu Manager", 0, -20).AddComponent<MenuManager>();
			return true;
		case "Intro":
			GameObject intro = Make("Intro", 0, 0);
			intro.AddComponent<RawImage>();
			IntroController movie = intro.AddComponent<IntroController>();
			movie.movie = new MovieTexture();
			movie.time = 3;
			return true;
		case "MainStage":
			MainStage();
			return true;
		}
		Console.WriteLine(Application.loadedLevelName + ": no script in src/ runs this level");
		return false;
	}

	static string State () {
		if(Application.loadedLevelName != "MainStage") return Application.loadedLevelName;
		return string.Format("MainStage {0} isGrounded={1} verde={2} roja={3} amarilla={4} azul={5} checkPoint={6}",
			(Vector2)GameObject.Find("Jugador").transform.position, PlayerController.isGrounded, PlayerController.verde,
			PlayerController.roja, PlayerController.amarilla, PlayerController.azul, PlayerController.checkPoint);
	}

	/// <summary>
	/// The stage, laid along x from the player at the origin: red and blue shrines, the Zona1 barrier,
	/// the horizontal and vertical platforms, the magnet with the yellow shrine at its top, three
	/// fireball launchers, the falling rock and the ending.
	/// </summary>
	static void MainStage () {
		InputManager input = Make("Input Manager", 0, -20).AddComponent<InputManager>();
		input.up = KeyCode.UpArrow;
		input.down = KeyCode.DownArrow;
		input.left = KeyCode.LeftArrow;
		input.right = KeyCode.RightArrow;
		input.jump = KeyCode.Space;

		GameObject player = Make("Jugador", 0, 0, 1, 1, "Player");
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<AudioSource>();
		player.AddComponent<SpriteRenderer>();
		PlayerController p = player.AddComponent<PlayerController>();
		p.player = player;
		p.playerAnimator = player.AddComponent<Animator>();
		p.aura = Make("Aura", 0, 0);
		p.auras = p.aura.AddComponent<Animator>();
		p.aura.AddComponent<SpriteRenderer>();
		p.aura.AddComponent<AurasController>().player = player;
		p.ola = Make("Olas", 0, 0);
		p.olas = p.ola.AddComponent<Animator>();
		p.ola.AddComponent<SpriteRenderer>();
		p.ola.AddComponent<AudioSource>();
		p.ola.AddComponent<OlasController>().player = player;
		p.ola.AddComponent<sfxOndas>();
		p.sombra = Make("Sombra", 0, -0.5f).AddComponent<SpriteRenderer>();
		p.transparente = new Sprite();
		p.idleSprite = new Sprite();
		p.playerControllers = Blank();
		p.auraControllers = Blank();
		p.olaControllers = Blank();
		p.santuarioRojo = Shrine("Santuario Rojo", 3, 0, 0);
		p.santuarioAzul = Shrine("Santuario Azul", 6, 0, 2);
		p.santuarioAmarillo = Shrine("Santuario Amarillo", 40, 15.5f, 1);
		p.santuarioVerde = Make("Santuario Verde", 88, 0.5f).AddComponent<Animator>();
		Make("Suelo", 45, -1, 110, 1, "Ground");

		GameObject barrera = Make("Barrera", 12, 0.5f, 1, 1, "Zona1");
		barrera.AddComponent<SpriteRenderer>();
		barrera.AddComponent<AudioSource>();
		CambioController cambio = barrera.AddComponent<CambioController>();
		cambio.trueCuandoEstaActivo = true;
		cambio.trueParaIsGrounded = true;
		cambio.platIsGrounded = Make("Plataforma IsGrounded", 12, 3);

		GameObject h = Make("Plataforma H", 17, 0, 1, 1);
		h.AddComponent<AudioSource>();
		HorizontalPlatformController hc = h.AddComponent<HorizontalPlatformController>();
		hc.player = player;
		hc.limiteIzq = 16;
		hc.limiteDer = 22;
		Make("Activador H", 19, 0.5f, 8, 1).AddComponent<HorizontalPlatformActivator>().platform = h;

		GameObject v = Make("Plataforma V", 30, 0, 1, 1);
		v.AddComponent<AudioSource>();
		VerticalPlatformController vc = v.AddComponent<VerticalPlatformController>();
		vc.player = player;
		vc.limiteInf = 0;
		vc.limiteSup = 4;
		Make("Activador V", 30, 3, 2, 6).AddComponent<VerticalPlatformActivator>().platform = v;

		ImanController iman = Make("Iman", 40, 16, 2, 34).AddComponent<ImanController>();
		iman.player = player;
		iman.playerAnimator = p.playerAnimator;

		Launcher<ControllerBolaAbajo>("Abajo", 50, 6, 0, 50, -4);
		Launcher<ControllerBolaArriba>("Arriba", 54, -4, 0, 54, 6);
		Launcher<ControllerBolaDerecha>("Derecha", 66, 0, 180, 60, 0);

		GameObject evento = Make("Evento Piedra", 75, 0.5f, 1, 1);
		evento.AddComponent<AudioSource>();
		EventoPiedra piedra = evento.AddComponent<EventoPiedra>();
		piedra.pared1 = Make("Pared 1", 77, 3);
		piedra.pared2 = Make("Pared 2", 79, 3);
		piedra.piedra = Make("Piedra", 78, 6, 1, 1, "Piedra");

		UltimoEvento fin = Make("Ultimo Evento", 85, 0.5f, 1, 1).AddComponent<UltimoEvento>();
		fin.player = player;
		fin.playerAnimController = p.playerAnimator;
		fin.santuarioVerde = p.santuarioVerde;
		fin.fadeInAnimator = Make("Fundido", 85, 0).AddComponent<Animator>();

		Make("Menu Manager", 0, -20).AddComponent<MenuManager>();
	}

	/// <summary>An object of the level; with a width it gets a trigger box of that size.</summary>
	static GameObject Make (string name, float x, float y, float width = 0, float height = 0, string tag = "Untagged") {
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, 0);
		if(width > 0) g.AddComponent<Collider2D>().size = new Vector2(width, height);
		return g;
	}

	static Animator Shrine (string name, float x, float y, int santuario) {
		GameObject g = Make(name, x, y, 1, 1);
		g.AddComponent<SantuarioController>().santuario = santuario;
		return g.AddComponent<Animator>();
	}

	/// <summary>The red, yellow and blue controllers, blank as the art is.</summary>
	static RuntimeAnimatorController[] Blank () {
		return new RuntimeAnimatorController[] { new RuntimeAnimatorController(), new RuntimeAnimatorController(), new RuntimeAnimatorController() };
	}

	/// <summary>A launcher turned by turn degrees about y, its fireball kept inactive as a prefab, and the MuerteBola box that ends its flight.</summary>
	static void Launcher<T> (string name, float x, float y, float turn, float endX, float endY) where T : MonoBehaviour {
		GameObject bola = Make("Bola " + name, 0, 0, 1, 1, "BolaDeFuego");
		bola.AddComponent<T>();
		bola.SetActive(false);
		GameObject launcher = Make("Lanzador " + name, x, y);
		launcher.transform.rotation = Quaternion.Euler(new Vector3(0, turn, 0));
		launcher.AddComponent<AudioSource>();
		launcher.AddComponent<LauncherManager>().bolaDeFuego = bola;
		Make("Muerte " + name, endX, endY, 1, 1, "MuerteBola");
	}
}
