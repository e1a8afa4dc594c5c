/*
 * Plays the example's levels through Program.Open and Program.Frame and checks what the game
 * scripts leave behind: the loaded level, positions, animator bools, sounds and the
 * PlayerController statics. Each test opens its level first, because LoadLevel destroys every
 * object and Build makes a level's objects again only once none are left. Loading clears no static
 * field, so a test that reuses one resets it by hand. Time.deltaTime is 0.02, so each second in a
 * test's name is 50 frames.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test for each part of the game, through the levels the example makes, then the rules those parts rest on.</summary>
public class Game : Play {

	[Fact]
	public void MenuButtonsLoadTheirLevelsAndSalirQuits () {
		// Menu is reopened before each click, since a click that loads a level destroys the
		// objects of the level it was made from.
		foreach((string button, string level) in new[] { ("Jugar", "MainStage"), ("Controles", "Controles"), ("Creditos", "Creditos"), ("Volver", "Menu") }){
			Program.Open("Menu");
			Program.Frame(button);
			Assert.Equal(level, Application.loadedLevelName);
		}
		bool quit = false;
		Action quitting = () => quit = true;
		Application.quitting += quitting;
		Program.Open("Menu");
		Program.Frame("Salir");
		Application.quitting -= quitting;
		Assert.True(quit);
	}

	[Fact]
	public void EscapeGoesBackToTheMenuOnlyFromMainStage () {
		Program.Open("Creditos");
		Program.Frame("Escape");
		Assert.Equal("Creditos", Application.loadedLevelName);
		Program.Open("MainStage");
		Program.Frame("");
		Program.Frame("Escape");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void IntroPlaysTheMovieAndLoadsCargandoWhenTimeRunsOutOrOnSpace () {
		Program.Open("Intro");
		Program.Frame("");
		GameObject intro = GameObject.Find("Intro");
		MovieTexture movie = intro.GetComponent<IntroController>().movie;
		Assert.Same(movie, intro.GetComponent<RawImage>().texture);
		Assert.True(movie.isPlaying);
		Assert.Same(movie.audioClip, intro.GetComponent<AudioSource>().clip);
		Assert.True(intro.GetComponent<AudioSource>().isPlaying);
		// The 3 seconds set on the movie are 150 frames: 141 frames into the level is still short
		// of them, 161 is past them.
		Frames(140, "");
		Assert.Equal("Intro", Application.loadedLevelName);
		Frames(20, "");
		Assert.Equal("Cargando", Application.loadedLevelName);
		Program.Open("Intro");
		Program.Frame("Space");
		Assert.Equal("Cargando", Application.loadedLevelName);
	}

	[Fact]
	public void RunningTurnsThePlayerAndPlaysFootstepsFromTheFirstFrame_SpaceJumpsOnce () {
		Program.Open("MainStage");
		Frames(10, "D");
		Animator animator = Player().GetComponent<Animator>();
		AudioSource footsteps = Player().GetComponent<AudioSource>();
		// Ten frames of D end at x 1, a step of 0.1 a frame, the unit the later positions in this
		// test are measured in.
		Assert.Equal(1, At("Jugador").x, 3);
		Assert.True(animator.GetBool("run"));
		Assert.True(footsteps.isPlaying);
		Frames(3, "A");
		Assert.Equal(0.9f, At("Jugador").x, 3);
		Program.Frame("");
		Assert.False(animator.GetBool("run"));
		Assert.False(footsteps.isPlaying);
		// An axis value set straight into Input.axes moves the player like a key: -1 takes it one
		// more 0.1 left, to 0.8; clearing it keeps later frames at 0.
		Input.axes["Horizontal"] = -1;
		Program.Frame("");
		Assert.Equal(0.8f, At("Jugador").x, 3);
		Input.axes.Clear();

		Rigidbody2D body = Player().GetComponent<Rigidbody2D>();
		Frames(2, "Space");
		// AddForce adds to velocity with mass 1, so 20 after two frames, and still 20 after a
		// third, means a single impulse for the held Space.
		Assert.Equal(20, body.velocity.y, 3);
		Assert.True(animator.GetBool("jump"));
		Assert.True(PlayerController.verde);
		Program.Frame("Space");
		Assert.Equal(20, body.velocity.y, 3);
		Assert.False(PlayerController.verde);
		body.velocity = new Vector2(0, -1);
		Program.Frame("");
		Assert.True(animator.GetBool("falling"));
		Engine.fixedSteps = 0;
		Program.Frame("Space");
		Engine.fixedSteps = 2;
		Program.Frame("Space");
		// 19 is the -1 set above plus one impulse of 20: a press over a frame with no physics step
		// and then a frame with two is taken once.
		Assert.Equal(19, body.velocity.y, 3);
	}

	[Fact]
	public void LeavingTheGroundClearsGroundedAndTheShadowAndStopsFootsteps_NoJumpInTheAir () {
		Program.Open("MainStage");
		Program.Frame("D");
		Animator animator = Player().GetComponent<Animator>();
		SpriteRenderer sombra = GameObject.Find("Sombra").GetComponent<SpriteRenderer>();
		Assert.True(animator.GetBool("grounded"));
		Assert.Equal(0.7f, sombra.color.a);
		// Suelo is 1 high at y -1, so Overlap touches the player's 1-high box at y 0 (distance 1,
		// limit 1) but not at y 3 (distance 4).
		Place(0, 3);
		Program.Frame("D");
		Assert.False(PlayerController.isGrounded);
		Assert.False(animator.GetBool("grounded"));
		Assert.Equal(0, sombra.color.a);
		Assert.False(Player().GetComponent<AudioSource>().isPlaying);
		Frames(2, "Space");
		Assert.Equal(0, Player().GetComponent<Rigidbody2D>().velocity.y);
		Place(0, 0);
		Frames(2, "");
		Assert.True(PlayerController.isGrounded);
	}

	[Fact]
	public void FallingBelowTheLimitOrTouchingARockOrFireballSendsThePlayerToTheOrigin () {
		Program.Open("MainStage");
		Place(5, -10.5f);
		Program.Frame("");
		Assert.Equal(new Vector2(0, 0), At("Jugador"));
		Place(At("Piedra").x, At("Piedra").y);
		Program.Frame("");
		Assert.Equal(new Vector2(0, 0), At("Jugador"));
		// 102 frames pass the first two-second launch; GameObject.Find returns only active
		// objects, so it finds the fired copy and never the inactive prefab of the same name.
		Frames(102, "");
		Place(At("Bola Abajo").x, At("Bola Abajo").y);
		Program.Frame("");
		Assert.Equal(new Vector2(0, 0), At("Jugador"));
	}

	[Fact]
	public void AShrineCheckpointCatchesLaterFalls_TheYellowShrineAtTheMagnetsTopRaisesTheLimit () {
		Program.Open("MainStage");
		Place(3, 0);
		Program.Frame("");
		// Up at the red shrine sets the checkpoint, so the fall below the limit returns the player
		// to (3, 0) instead of the origin.
		Program.Frame("UpArrow");
		Place(3, -10.5f);
		Program.Frame("");
		Assert.Equal(new Vector2(3, 0), At("Jugador"));

		// The magnet's box, 34 high at y 16, spans y -1 to 33, so the player at (40, 0) is inside
		// it and Left lifts it toward the yellow shrine at 15.5.
		Place(40, 0);
		Program.Frame("");
		Frames(120, "LeftArrow");
		Program.Frame("");
		// The empty frame before makes this Left a fresh press for GetKeyDown, whose last-frame
		// set no longer holds it.
		Program.Frame("LeftArrow");
		Assert.Equal(new Vector2(40, 15.5f), PlayerController.checkPoint);
		Assert.Equal(14, PlayerController.limit);
		Program.Frame("");
		// 13.9 is just under the raised limit of 14, so the fall returns the player to the yellow
		// checkpoint.
		Place(40, 13.9f);
		Program.Frame("");
		Assert.Equal(new Vector2(40, 15.5f), At("Jugador"));
		Frames(42, "");
		PlayerController p = Player().GetComponent<PlayerController>();
		Assert.Same(p.playerControllers[1], p.playerAnimator.runtimeAnimatorController);
		Assert.True(p.santuarioAmarillo.GetBool("perdida2"));
	}

	[Fact]
	public void AShrineFiresOnceAndSwapsTheAnimatorsAfter08Seconds () {
		Program.Open("MainStage");
		PlayerController p = Player().GetComponent<PlayerController>();
		Place(3, 0);
		Program.Frame("");
		Program.Frame("LeftArrow");
		Assert.False(SantuarioController.perdidaAmarilla);
		Program.Frame("UpArrow");
		Assert.Equal(new Vector2(3, 0), PlayerController.checkPoint);
		Assert.True(PlayerController.checkpoint1);
		// One frame after the press plus 39 is 40 frames, 0.8 s, with no swap yet; three more,
		// 0.86 s, bring it.
		Frames(39, "");
		Assert.Null(p.playerAnimator.runtimeAnimatorController);
		Frames(3, "");
		Assert.Same(p.playerControllers[0], p.playerAnimator.runtimeAnimatorController);
		Assert.Same(p.auraControllers[0], p.auras.runtimeAnimatorController);
		Assert.Same(p.olaControllers[0], p.olas.runtimeAnimatorController);
		Assert.Same(p.transparente, p.aura.GetComponent<SpriteRenderer>().sprite);
		Assert.True(p.santuarioRojo.GetBool("perdida"));
		Program.Frame("UpArrow");
		Assert.False(SantuarioController.perdidaRoja);

		Place(6, 0);
		Program.Frame("");
		Program.Frame("RightArrow");
		Assert.Equal(new Vector2(6, 0), PlayerController.checkPoint);
		Assert.True(PlayerController.checkpoint3);
		Frames(42, "");
		Assert.Same(p.playerControllers[2], p.playerAnimator.runtimeAnimatorController);
		Assert.True(p.santuarioAzul.GetBool("perdida3"));
	}

	[Fact]
	public void AuraAndWavesFollowThePlayerAndMirrorThePowers () {
		Program.Open("MainStage");
		Frames(3, "D");
		Program.Frame("Space");
		// Space, Up, Left and Right together set all four power bools on both the aura and the
		// waves, which stand at the player's position.
		Program.Frame("Space UpArrow LeftArrow RightArrow");
		foreach(string name in new[] { "Aura", "Olas" }){
			Assert.Equal(At("Jugador"), At(name));
			foreach(string power in new[] { "verde", "roja", "amarilla", "azul" }){
				Assert.True(GameObject.Find(name).GetComponent<Animator>().GetBool(power));
			}
		}
		Program.Frame("");
		Assert.False(GameObject.Find("Aura").GetComponent<Animator>().GetBool("roja"));
	}

	[Fact]
	public void UpInsideTheSwitchClearsTheBarrier_APressOutsideTogglesNothing () {
		Program.Open("MainStage");
		Frames(2, "ButtonB");
		Assert.True(PlayerController.roja);
		Assert.False(CambioController.activado);
		// At (12, 0) the player's box overlaps the barrier's at (12, 0.5); clearing it disables
		// its collider, fades it to alpha 0.2 and destroys the isGrounded platform, so Find gives
		// null.
		Place(12, 0);
		Frames(2, "");
		Program.Frame("UpArrow");
		GameObject barrera = GameObject.Find("Barrera");
		Assert.True(CambioController.activado);
		Assert.False(barrera.GetComponent<Collider2D>().enabled);
		Assert.Equal(0.2f, barrera.GetComponent<SpriteRenderer>().color.a);
		Assert.True(barrera.GetComponent<AudioSource>().isPlaying);
		Assert.Null(GameObject.Find("Plataforma IsGrounded"));

		// activado is static and survives the reload, so it is cleared before flipping the switch
		// again with ButtonB.
		CambioController.activado = false;
		Program.Open("MainStage");
		Place(12, 0);
		Frames(2, "");
		Engine.fixedSteps = 2;
		Program.Frame("ButtonB");
		Program.Frame("");
		Assert.True(CambioController.activado);
	}

	[Fact]
	public void TheHorizontalPlatformCarriesThePlayerWhileRightIsHeldOnTheActivator () {
		Program.Open("MainStage");
		Place(17, 0);
		Frames(2, "");
		// The activator, 8 wide at x 19, spans 15 to 23 and covers the player at 17; 11 frames of
		// Right carry platform and player together from 17 to 18.
		Frames(11, "RightArrow");
		Assert.Equal(18, At("Plataforma H").x, 3);
		Assert.Equal(18, At("Jugador").x, 3);
		Assert.True(PlayerController.azul);
		AudioSource sound = GameObject.Find("Plataforma H").GetComponent<AudioSource>();
		Assert.True(sound.isPlaying);
		Program.Frame("");
		Assert.False(sound.isPlaying);
		float stopped = At("Plataforma H").x;
		Frames(3, "");
		Assert.Equal(stopped, At("Plataforma H").x);
	}

	[Fact]
	public void TheVerticalPlatformLiftsThePlayerWhileRightIsHeldOnTheActivator () {
		Program.Open("MainStage");
		Place(30, 0);
		Frames(2, "");
		Frames(11, "RightArrow");
		Assert.Equal(1, At("Plataforma V").y, 3);
		Assert.Equal(1, At("Jugador").y, 3);
		Assert.True(GameObject.Find("Plataforma V").GetComponent<AudioSource>().isPlaying);
		Program.Frame("");
		Assert.False(GameObject.Find("Plataforma V").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void PlatformsTurnBackPastTheirLimits () {
		Program.Open("MainStage");
		Place(17, 0);
		Frames(2, "");
		// The limits are 22 for Plataforma H and 4 for Plataforma V; a top reading at most 0.2
		// past the limit, with the last reading back under it, shows the platform turned.
		Assert.InRange(Farthest("Plataforma H", v => v.x), 22, 22.2f);
		Assert.True(At("Plataforma H").x < 22);

		Place(30, 0);
		Frames(2, "");
		Assert.InRange(Farthest("Plataforma V", v => v.y), 4, 4.2f);
		Assert.True(At("Plataforma V").y < 4);
	}

	/// <summary>The farthest the platform gets in 60 frames of Right held.</summary>
	static float Farthest (string platform, Func<Vector2, float> along) {
		float farthest = float.MinValue;
		for(int i = 0; i < 60; i++){
			Program.Frame("RightArrow");
			farthest = Math.Max(farthest, along(At(platform)));
		}
		return farthest;
	}

	[Fact]
	public void TheMagnetLiftsThePlayerTo08BelowItsCentreWhileLeftIsHeld () {
		Program.Open("MainStage");
		Place(40, 0);
		Rigidbody2D body = Player().GetComponent<Rigidbody2D>();
		// A downward velocity is set first so the test can see the magnet zero it.
		body.velocity = new Vector2(0, -3);
		Program.Frame("");
		Frames(6, "LeftArrow");
		Assert.True(At("Jugador").y > 0);
		Assert.Equal(new Vector2(0, 0), body.velocity);
		Assert.Equal(0, body.gravityScale);
		Assert.True(PlayerController.amarilla);
		Frames(120, "LeftArrow");
		// The lift settles between 15.2 and 15.34, about 0.8 below the magnet's centre at 16; on
		// release gravityScale becomes 1.5, not the 1 a Rigidbody2D starts with.
		Assert.InRange(At("Jugador").y, 15.2f, 15.34f);
		Program.Frame("");
		Assert.Equal(1.5f, body.gravityScale);
	}

	[Fact]
	public void LaunchersFireEveryTwoSecondsAndFireballsFlyUntilMuerteBola () {
		Program.Open("MainStage");
		Frames(102, "");
		Assert.True(GameObject.Find("Lanzador Abajo").GetComponent<AudioSource>().isPlaying);
		GameObject abajo = GameObject.Find("Bola Abajo"), arriba = GameObject.Find("Bola Arriba"), derecha = GameObject.Find("Bola Derecha");
		Vector2 a = At("Bola Abajo"), b = At("Bola Arriba"), c = At("Bola Derecha");
		Program.Frame("");
		// Each fireball moves 0.1 a frame: down from the upper launcher, up from the lower, and
		// toward lower x from the launcher turned 180 degrees about y.
		Assert.Equal(a.y - 0.1f, At("Bola Abajo").y, 3);
		Assert.Equal(b.y + 0.1f, At("Bola Arriba").y, 3);
		Assert.Equal(c.x - 0.1f, At("Bola Derecha").x, 3);
		Frames(95, "");
		// Overlap counts a touch once two 1-wide boxes come within 1, so each ball goes a unit
		// short of its MuerteBola box; the next launch, at four seconds, makes a new one.
		Assert.DoesNotContain(abajo, Engine.objects);
		Assert.DoesNotContain(arriba, Engine.objects);
		Assert.DoesNotContain(derecha, Engine.objects);
		Frames(5, "");
		Assert.NotNull(GameObject.Find("Bola Abajo"));
	}

	[Fact]
	public void ThePlayerOpensTheRockWalls_TheSoundStopsAtMinus8AndTheScriptGoesAtMinus12 () {
		Program.Open("MainStage");
		GameObject piedra = GameObject.Find("Piedra"), evento = GameObject.Find("Evento Piedra");
		Place(75, 0);
		Program.Frame("");
		Assert.Null(GameObject.Find("Pared 1"));
		Assert.Null(GameObject.Find("Pared 2"));
		Assert.True(evento.GetComponent<AudioSource>().isPlaying);
		piedra.transform.position = new Vector3(78, -8, 0);
		Program.Frame("");
		Assert.False(evento.GetComponent<AudioSource>().isPlaying);
		Assert.NotNull(evento.GetComponent<EventoPiedra>());
		piedra.transform.position = new Vector3(78, -12, 0);
		Program.Frame("");
		// Destroy takes a component off its object at once, so GetComponent gives null.
		Assert.Null(evento.GetComponent<EventoPiedra>());
	}

	[Fact]
	public void TheEndingTakesControlFadesAndLoadsCreditosAfterOverASecond () {
		Program.Open("MainStage");
		Program.Frame("");
		Place(85, 0);
		Program.Frame("");
		Assert.Null(Player().GetComponent<PlayerController>());
		Assert.True(Player().GetComponent<Animator>().GetBool("perdida4"));
		Assert.True(GameObject.Find("Santuario Verde").GetComponent<Animator>().GetBool("perdida4"));
		Assert.True(GameObject.Find("Fundido").GetComponent<Animator>().GetBool("start"));
		// One frame after the trigger plus 48 is 49 frames, 0.98 s, still MainStage; four more,
		// 1.06 s, load Creditos.
		Frames(48, "");
		Assert.Equal("MainStage", Application.loadedLevelName);
		Frames(4, "");
		Assert.Equal("Creditos", Application.loadedLevelName);
	}

	[Fact]
	public void InputKeysAreHeldWhilePressedDownOnTheFirstReadAndUpOnTheFirstReadAfter () {
		Program.Open("MainStage");
		InputKeyDefinition up = GameObject.Find("Input Manager").GetComponent<InputManager>().keyUp;
		Program.Frame("UpArrow");
		Assert.Equal((true, true, false), (up.held, up.down, up.up));
		Program.Frame("UpArrow");
		Assert.Equal((true, false, false), (up.held, up.down, up.up));
		Program.Frame("");
		Assert.Equal((false, false, true), (up.held, up.down, up.up));
		Program.Frame("");
		Assert.Equal((false, false, false), (up.held, up.down, up.up));
		Program.Frame("UpArrow");
		Program.Frame("");
		// The release frame between the two presses makes the second one a fresh down.
		Program.Frame("UpArrow");
		Assert.Equal((true, true, false), (up.held, up.down, up.up));
	}

	[Fact]
	public void TheWaveClipPlaysOnceOnJumpAndLoopsWhileRightXOrYIsHeld () {
		Program.Open("MainStage");
		AudioSource olas = GameObject.Find("Olas").GetComponent<AudioSource>();
		Program.Frame("Space");
		// One Space plays the wave clip once, not looping; holding Right, X or Y loops it, and
		// releasing stops it.
		Assert.True(olas.isPlaying);
		Assert.False(olas.loop);
		foreach(string held in new[] { "RightArrow", "ButtonX", "ButtonY" }){
			Frames(3, held);
			Assert.True(olas.isPlaying, held);
			Assert.True(olas.loop, held);
			Program.Frame("");
			Assert.False(olas.isPlaying, held);
		}
	}
}
