/*
 * Walks the zone-one tutorial and other world objects in the World scene. This covers dialogue
 * lines that type into text boxes and advance on keys, the angel cut-scene, the gate key, the
 * altar guardian, fall damage, the gate, the lift, menu buttons, health bars and the view ray.
 * Lines and Progress fetch the dialogue template and the manager's progress data, and expected
 * text comes from the template's own fields rather than literals. Several scripts keep a static
 * _Script, and a test re-enables such a script and checks that _Script is this scene's instance
 * before driving it. Triggers fire through enter and exit commands that name the trigger object
 * and then the object entering it.
 */
using _CalnoNex_NeverRage;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class ZoneTests
    {
        static Zone1_Intro_DialogueTemplate Lines(Session game)
        {
            // The template is looked up by object name on each call, so every test gets the copy
            // in its own Session.
            return game.Get<Zone1_Intro_DialogueTemplate>("DialogueTemplate");
        }

        static Zone1DataBase_Template Progress(Session game)
        {
            // The completion flags the tests assert on are read from the manager's Zone1DataBase.
            return game.Get<ZoneOneManager>("ZoneOneManager").Zone1DataBase;
        }

        /// <summary>Turns a singleton off and on again and runs a frame, so a destroy it asked for has happened.</summary>
        static void Reenable(Session game, Behaviour singleton)
        {
            // Off comes before on, so the enable runs again on an object that is already present.
            // The 0.02 wait covers the frame at whose end Unity carries out a deferred Destroy.
            singleton.enabled = false;
            singleton.enabled = true;
            game.Do("wait 0.02");
        }

        [Fact]
        public void Z1_MovementTutorialTypesItsLinesOnWasdThenSpace()
        {
            using var game = new Session(Scenes.World);
            var lines = Lines(game);
            Reenable(game, lines);
            Assert.True(Zone1_Intro_DialogueTemplate._Script != null && Zone1_Intro_DialogueTemplate._Script == lines);
            // W before the first line has finished typing does nothing.
            game.Do("press W", "wait 6");
            // After six seconds the first line has finished typing and the early W has had no
            // effect. The text is still instruction 1 and the space-bar prompt stays hidden.
            Assert.Equal(lines.MovementInstruction1, game.Text("DialogueText1"));
            Assert.False(game.Get<Text>("SpaceBarText").enabled);

            // A W after the line has finished advances to instruction 2. That line shows the
            // space-bar prompt, so from here Space rather than W moves on.
            game.Do("press W", "wait 9");
            Assert.Equal(lines.MovementInstruction2, game.Text("DialogueText1"));
            Assert.True(game.Get<Text>("SpaceBarText").enabled);

            game.Do("press Space", "wait 12");
            Assert.Equal(lines.MovementInstruction3, game.Text("DialogueText1"));
            // Space on the last movement line closes the panel at once, with no wait.
            game.Do("press Space");
            Assert.False(game.Find("DialoguePanel1").activeSelf);
        }

        [Fact]
        public void Z2_AngelChatRunsOnSpaceThenShowsTheKeyAndTheJumpingLine()
        {
            using var game = new Session(Scenes.World);
            var lines = Lines(game);

            // The angel's text box answers the cut-scene camera only.
            game.Do("enter AngelTextBox LocalPlayer");
            Assert.False(game.Find("DialoguePanel2").activeSelf);

            // The trigger box starts the cut-scene, and the text box must then be entered by
            // CutSceneCamera for panel 2 to open. Panel 1 is expected closed while panel 2 shows.
            game.Do("enter AngelChatCutSceneTriggerBox LocalPlayer", "enter AngelTextBox CutSceneCamera", "wait 5");
            Assert.True(game.Find("CutSceneCamera").activeSelf);
            Assert.True(game.Find("DialoguePanel2").activeSelf);
            Assert.False(game.Find("DialoguePanel1").activeSelf);
            Assert.Equal(lines.AngelInstruction1, game.Text("DialogueText2"));
            game.Do("press Space", "wait 12");
            Assert.Equal(lines.AngelInstruction2, game.Text("DialogueText2"));
            game.Do("press Space", "wait 9");
            Assert.Equal(lines.AngelInstruction3, game.Text("DialogueText2"));

            // Space on the third angel line ends the chat: panel 2 and the cut-scene camera go
            // off, the key appears, and movement instruction 4 shows on panel 1. Closing that line
            // with Space sets JumpingTutorial_Complete.
            game.Do("press Space", "wait 3");
            Assert.False(game.Find("DialoguePanel2").activeSelf);
            Assert.False(game.Find("CutSceneCamera").activeSelf);
            Assert.True(game.Find("Zone1GateKey").activeSelf);
            Assert.Equal(lines.MovementInstruction4, game.Text("DialogueText1"));
            game.Do("press Space");
            Assert.False(game.Find("DialoguePanel1").activeSelf);
            Assert.True(Progress(game).JumpingTutorial_Complete);
        }

        [Fact]
        public void Z3_TouchingTheGateKeyCollectsAndHidesIt()
        {
            using var game = new Session(Scenes.World);
            Assert.False(game.Find("Zone1GateKey").activeSelf);
            // The angel shows the key when its chat closes (Z2).
            game.Find("Zone1GateKey").SetActive(true);
            // The collector component sits on the ZoneOneManager object.
            var collectables = game.Get<ZoneOneCollectableTriggerColliderManager>("ZoneOneManager");
            Reenable(game, collectables);
            Assert.True(ZoneOneCollectableTriggerColliderManager._Script != null && ZoneOneCollectableTriggerColliderManager._Script == collectables);
            // Another collectable listed before the key, as the Inspector could list it.
            ZoneOneManager._Script.CollectableObjectNames.zoneColliderNames = new[] { "Zone1Lantern", "Zone1GateKey" };

            // With Zone1Lantern listed first, entering the key must still mark the key collected
            // and hide it. The name match therefore has to reach the second entry.
            game.Do("enter Zone1GateKey LocalPlayer");
            Assert.True(Progress(game).Zone1_GateKey_Collection_Complete);
            Assert.False(game.Find("Zone1GateKey").activeSelf);
        }

        [Fact]
        public void Z4_GuardianGreetsAtTheAltarAndFShowsItsLinesThenTheHealthUi()
        {
            using var game = new Session(Scenes.World);
            var lines = Lines(game);
            game.Do("wait 6");

            var altar = game.Get<Zone1AlterTrigger>("Altar");
            Reenable(game, altar);
            Assert.True(Zone1AlterTrigger._Script != null && Zone1AlterTrigger._Script == altar);

            // F before the greeting does nothing.
            game.Do("press F", "wait 1");
            Assert.False(game.Find("DialoguePanel3").activeSelf);
            // DialogueText3 is expected empty as well as hidden, so the early F must not have
            // typed anything into it.
            Assert.Equal("", game.Text("DialogueText3"));

            // Entering the altar opens panel 3 with the greeting. Each F then advances one line,
            // and the waits of 5, 6 and 4 seconds give each line time to type out.
            game.Do("enter Altar LocalPlayer", "wait 3");
            Assert.True(game.Find("DialoguePanel3").activeSelf);
            Assert.Equal(lines.GuardianEmber_TutorialText1, game.Text("DialogueText3"));
            game.Do("press F", "wait 5");
            Assert.Equal(lines.GuardianEmber_TutorialText2, game.Text("DialogueText3"));
            game.Do("press F", "wait 6");
            Assert.Equal(lines.GuardianEmber_TutorialText3, game.Text("DialogueText3"));
            Assert.False(game.Find("LocalHealthCanvas").activeSelf);
            game.Do("press F", "wait 4");
            Assert.Equal(lines.GuardianEmber_TutorialText4, game.Text("DialogueText3"));
            Assert.True(game.Find("LocalHealthCanvas").activeSelf);
        }

        [Fact]
        public void Z5_AHardLandingHurtsAndStartsTheFallDamageLines()
        {
            using var game = new Session(Scenes.World);
            var lines = Lines(game);
            var health = game.Get<Slider>("LocalHealthSlider");
            game.Do("wait 6");
            // Falling is read from LocalPlayer, the scene's own player, not from one made by
            // Spawn.
            var falling = game.Get<Falling>("LocalPlayer");
            Reenable(game, falling);
            Assert.True(Falling._Script != null && Falling._Script == falling);

            // A tap's hop is a soft landing: no damage.
            game.Do("press Space", "wait 2");
            Assert.Equal(100f, health.value);
            Assert.False(game.Find("PopUpText1").activeInHierarchy);

            // Holding Space for 0.1 seconds before releasing it is expected to cost more than 20
            // of the 100 health, unlike the tap above.
            game.Do("hold Space", "wait 0.1", "release Space", "wait 2");
            Assert.True(health.value < 80);
            Assert.True(game.Find("PopUpText1").activeInHierarchy);
            // The pop-up shows the loss with a minus sign, in red: for a slider value of 75 it
            // reads -25.
            Assert.Equal("-" + (100 - health.value), game.Text("PopUpText1"));
            Assert.Equal(Color.red, game.Get<Text>("PopUpText1").color);

            // The damage lines start on panel 1 only after a further 15 seconds. Space advances to
            // the second line, and Space again closes the panel.
            game.Do("wait 15");
            Assert.Equal(lines.Damage_TutorialText1, game.Text("DialogueText1"));
            game.Do("press Space", "wait 16");
            Assert.Equal(lines.Damage_TutorialText2, game.Text("DialogueText1"));
            game.Do("press Space");
            Assert.False(game.Find("DialoguePanel1").activeSelf);
        }

        [Fact]
        public void Z6_IntroGateOpensOnEnterAndClosesOnExit()
        {
            using var game = new Session(Scenes.World);
            var gate = game.Get<Animator>("IntroGate");

            // The gate's Open bool follows the trigger: true on enter and false on exit, with no
            // wait in between.
            game.Do("enter IntroGateTrigger LocalPlayer");
            Assert.True(gate.GetBool("Open"));
            game.Do("exit IntroGateTrigger LocalPlayer");
            Assert.False(gate.GetBool("Open"));
        }

        [Fact]
        public void Z7_LootChestShowsTheLiftWhichFRaisesInsideItsTrigger()
        {
            using var game = new Session(Scenes.World);
            var lift = game.Get<Animator>("Lift");
            // The lift and its trigger start inactive, and entering the loot chest switches both
            // on.
            Assert.False(game.Find("Lift").activeSelf);
            Assert.False(game.Find("LiftTrigger").activeSelf);

            game.Do("enter LootChest LocalPlayer");
            Assert.True(game.Find("Lift").activeSelf);
            Assert.True(game.Find("LiftTrigger").activeSelf);

            // F outside the lift's trigger does nothing.
            game.Do("press F", "wait 0.1");
            Assert.False(lift.GetBool("Up"));
            game.Do("enter LiftTrigger LocalPlayer", "press F", "wait 0.1");
            Assert.True(lift.GetBool("Up"));
            // Leaving the trigger sets Up back to false, so the lift only stays raised while the
            // player is inside.
            game.Do("exit LiftTrigger LocalPlayer");
            Assert.False(lift.GetBool("Up"));
        }

        [Fact]
        public void Z8_MenuButtonsToggleTheirPanelsTheCursorAndTheScreen()
        {
            using var game = new Session(Scenes.World);
            game.Do("click InventoryButton");
            Assert.True(game.Find("InventoryMenu").activeSelf);
            Assert.True(Cursor.visible);

            // Escape, with MenuBrain's keys turned on as something else would (the scene's own Escape toggle off),
            // closes the inventory and locks the cursor again.
            game.Get<MenuBrain>("MenuBrain").enabled = true;
            game.Find("MouseCursor").SetActive(false);
            game.Do("press Escape");
            Assert.False(game.Find("InventoryMenu").activeSelf);
            Assert.Equal((CursorLockMode.Locked, false), (Cursor.lockState, Cursor.visible));
            // The inventory is reopened so that the next step starts with it open.
            game.Do("click InventoryButton");

            // Settings opened while the inventory is open closes the inventory.
            game.Do("click SettingsButton");
            Assert.True(game.Find("SettingsMenu").activeSelf);
            Assert.False(game.Find("InventoryMenu").activeSelf);
            // Each menu button closes the menu opened before it, so Settings, Power and Feat
            // replace one another in turn. A second click on Feat closes it and locks the cursor.
            game.Do("click PowerButton");
            Assert.True(game.Find("PowerMenu").activeSelf);
            Assert.False(game.Find("SettingsMenu").activeSelf);
            game.Do("click FeatButton");
            Assert.True(game.Find("FeatMenu").activeSelf);
            Assert.False(game.Find("PowerMenu").activeSelf);
            game.Do("click FeatButton");
            Assert.False(game.Find("FeatMenu").activeSelf);
            Assert.Equal(CursorLockMode.Locked, Cursor.lockState);

            // Hide is checked for visibility only; Show must both free the cursor and make it
            // visible.
            game.Do("click SettingsButton", "click HideCursorButton");
            Assert.False(Cursor.visible);
            game.Do("click ShowCursorButton");
            Assert.Equal(CursorLockMode.None, Cursor.lockState);
            Assert.True(Cursor.visible);

            // A resolution toggle sets width, height and windowed mode together. With fullscreen
            // on, 1920 by 1080 fullscreen is expected and the 1280 toggle is non-interactive, so
            // clicking it changes nothing. Turning fullscreen off returns to the 1600 by 900
            // window and makes the 1280 toggle interactive again.
            game.Do("click Resolution1600Toggle");
            Assert.Equal((1600, 900, false), (Screen.width, Screen.height, Screen.fullScreen));
            game.Do("click FullscreenToggle", "click Resolution1280Toggle");
            Assert.Equal((1920, 1080, true), (Screen.width, Screen.height, Screen.fullScreen));
            Assert.False(game.Get<Toggle>("Resolution1280Toggle").interactable);
            game.Do("click FullscreenToggle");
            Assert.Equal((1600, 900, false), (Screen.width, Screen.height, Screen.fullScreen));
            Assert.True(game.Get<Toggle>("Resolution1280Toggle").interactable);

            game.Do("click QuitButton");
            // Quit is checked through EngineHost.QuitRequested, with the process left running.
            Assert.True(EngineHost.QuitRequested);
        }

        [Fact]
        public void Z9_DamageLowersAGlobalPlayersHealthBarDownToZero()
        {
            using var game = new Session(Scenes.World);
            var player = WorldTests.Spawn(game, "p2", false);
            game.Do("wait 0.1");
            // A non-device player is enough here; the bar is the Slider found under the spawned
            // player.
            var bar = player.GetComponentInChildren<Slider>();

            player.GetComponent<GlobalPlayerDamageReceiver>().TakeDamage(30);
            // The bar starts at 100, so 30 damage leaves 70. A further 500 must stop at 0 rather
            // than reach -430.
            Assert.Equal(70f, bar.value);
            player.GetComponent<GlobalPlayerDamageReceiver>().TakeDamage(500);
            Assert.Equal(0f, bar.value);
        }

        [Fact]
        public void Z10_ViewRayRemembersTheGuardianAndTheNameplateFacesAwayFromTheCamera()
        {
            using var game = new Session(Scenes.World);
            var player = WorldTests.Spawn(game, "p1", true);
            var view = player.GetComponentInChildren<Player_ViewRayCaster>();
            // The player stands at the origin, its camera looking away from the guardian.
            player.transform.eulerAngles = new Vector3(0, 180, 0);
            game.Do("wait 0.1");
            // NPC stays null while no character is in the ray's path.
            Assert.Null(view.NPC);

            // Facing the guardian with a plain collider in between: not a character, so nothing is remembered.
            player.transform.eulerAngles = Vector3.zero;
            // The wall is placed 5 units ahead and 3 up, between the player and the guardian. The
            // ray hits it, and because it is no character, NPC stays null.
            var wall = new GameObject("Wall");
            wall.transform.position = new Vector3(0, 3, 5);
            wall.AddComponent<BoxCollider>();
            game.Do("wait 0.1");
            Assert.Null(view.NPC);

            // Hiding the wall clears the path, so NPC must be exactly the guardian's GameObject.
            wall.SetActive(false);
            game.Do("wait 0.1");
            Assert.Same(game.Find("GuardianEmber"), view.NPC);

            // After Camera.main is turned to 90 degrees of yaw, the nameplate's forward must match
            // the camera's forward to within 0.001. The plate then points the same way the camera
            // looks, with its back toward the camera.
            Camera.main.transform.eulerAngles = new Vector3(0, 90, 0);
            game.Do("wait 0.1");
            Assert.True(Vector3.Distance(Camera.main.transform.forward, game.Find("GuardianNameplate").transform.forward) < 0.001f);
        }
    }
}
