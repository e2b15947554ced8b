/*
 * Builds the world scene in code, as part of Scenes. BuildWorld creates the camera, event system,
 * world manager and player spawner, then one AI with two patrol nodes, then calls the menu,
 * zone-one and small-behaviour builders in that order. The builders create named objects, add
 * components and wire references between them, and many later lookups depend on those names.
 * Several panels, menus and cameras are created and then deactivated. ScriptableObject assets are
 * made in memory with CreateInstance and filled in field by field.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using com.ootii.Cameras;
using EpicToonFX;
using _zalleVia_NeverRage;
using _CalnoNex_NeverRage;

namespace Example
{
    public static partial class Scenes
    {
        public static void BuildWorld()
        {
            // At returns the object it is given, so creation and placement chain together, as in
            // At(Obj(...), x, y, z) throughout this file.
            At(Cam("MainCamera", null, "MainCamera"), 0, 3, -10);
            // Uses the UI EventSystem component that the UI controls built later in this scene
            // work with.
            Obj("EventSystem").AddComponent<EventSystem>();

            // Game world connection and the spawner of players
            var manager = Obj("GameWorldManager").AddComponent<NeverRageGameWorldManager>();
            // The manager keeps its own url unless Program received a world URL through
            // --world-url or NR_WORLD_URL.
            if (WorldUrl != null)
            {
                manager.url = WorldUrl;
            }
            var spawner = Obj("ObjectSpawner").AddComponent<GameWorld_ObjectSpawner>();
            spawner._Network = manager;
            // The database is a new in-memory asset, and only GlobalPlayer_Prefab is filled in
            // here.
            spawner.GameObjectsDataBaseTemplate = ScriptableObject.CreateInstance<GameWorldObjectsDataBase>();
            spawner.GameObjectsDataBaseTemplate.GlobalPlayer_Prefab = BuildGlobalPlayer();

            // An AI and its patrol nodes
            var aiObject = Obj("AiEntity");
            var ai = aiObject.AddComponent<AiEntity>();
            ai.setAi_ID("Ai_1");
            ai.setAi_Name("Ember Imp");
            ai.DataBase.Patrol = true;
            // The body is a child of the AI object, and the Animator goes on the body rather than
            // on the AI object.
            ai.AiBodyMesh = Obj("AiBody", aiObject);
            ai.AiBodyMesh.AddComponent<Animator>();
            // The AI stands at (10, 0, 10); its nodes are four units further along z, at (10, 0,
            // 14), and then four along x, at (14, 0, 14).
            At(aiObject, 10, 0, 10);
            var nodes = Obj("NodeContainer").AddComponent<NodeContainer>();
            // Both nodes are children of the container, and the array keeps the order written
            // here.
            nodes.Nodes = new[] { At(Obj("PatrolNode1", nodes.gameObject), 10, 0, 14), At(Obj("PatrolNode2", nodes.gameObject), 14, 0, 14) };

            Obj("MouseCursor").AddComponent<MouseCursor>();
            BuildMenus();
            BuildZoneOne();
            BuildSmallBehaviours();
        }

        /// <summary>The GlobalPlayer prefab asset the spawner instantiates for each player.</summary>
        static GameObject BuildGlobalPlayer()
        {
            var player = Obj("GlobalPlayer");
            player.AddComponent<GlobalPlayer>();
            // No line here adds UserKeyBoardInput_Emitter; it is read right after GlobalPlayer is
            // added, and its template gets fresh axis and mouse input objects.
            var template = player.GetComponent<UserKeyBoardInput_Emitter>().userInputEmitterTemplate;
            template.UserKeyboard_Axis_Input = new AxisInput();
            template.UserMouseInput = new MouseInput();
            player.AddComponent<GlobalPlayerMovement_Listener>();
            player.AddComponent<Animator>();
            // SetField receives the field's name as a string and the value as a float, 2f.
            SetField(player.AddComponent<FreeMovementControllerTest>(), "movementSpeed", 2f);
            player.AddComponent<NetworkFreeLocomotionController>();
            var receiver = player.AddComponent<GlobalPlayerDamageReceiver>();
            receiver.Health_Slider = NewSlider("GlobalHealthBar", player, 100, 100);
            // The health panel is the slider's own object, so showing or hiding the panel shows or
            // hides the bar itself.
            receiver.GlobalHealthBar_UiPanel = receiver.Health_Slider.gameObject;
            receiver.globalPlayerModel = player;
            receiver.MaxHealth = 100;

            var camera = At(Cam("PlayerCamera", player, "MainCamera"), 0, 3, 0);
            var handler = camera.AddComponent<NetworkCamera_Handler>();
            // mainCam is the Camera component that Cam put on this object; the handler, camera
            // controller and view ray caster all sit on the camera object.
            handler.mainCam = camera.GetComponent<Camera>();
            handler.cc_ = camera.AddComponent<CameraController>();
            camera.AddComponent<Player_ViewRayCaster>();
            // Registered with EngineHost.Prefab only after every component and child is in place.
            EngineHost.Prefab(player);
            return player;
        }

        static void BuildMenus()
        {
            var menu = Obj("MenuBrain").AddComponent<MenuBrain>();
            var settings = Obj("SettingsMenu");
            menu.GameSettingsMenu_Object = settings;
            // The inventory, power and feat menus start hidden, while the settings menu and action
            // bar stay active.
            menu.inventory_Object = Hidden(Obj("InventoryMenu"));
            menu.skillAbilityPower_Object = Hidden(Obj("PowerMenu"));
            menu.skillFeat_Object = Hidden(Obj("FeatMenu"));

            var bar = Obj("ActionBar");
            menu.actionBarCanvas_Object = bar;
            // Each Btn call receives the MenuBrain method for its button, so every button maps to
            // exactly one menu action.
            Btn("SettingsButton", bar, menu.Settings_Menu);
            Btn("InventoryButton", bar, menu.Inventory_Menu);
            Btn("PowerButton", bar, menu.Power_Menu);
            Btn("FeatButton", bar, menu.Feat_Menu);

            // These buttons are children of SettingsMenu, so show lists them only while that menu
            // is active in the hierarchy.
            Btn("QuitButton", settings, menu.Quit_Application);
            Btn("ShowCursorButton", settings, menu.ShowMouseCursor);
            Btn("HideCursorButton", settings, menu.HideMouseCurser);
            Btn("GameGuidesButton", settings, menu.GameGuides_Menu);
            Btn("GuideButton", settings, menu.Guide_Menu);
            Btn("ContactSupportButton", settings, menu.ContactSupport);
            Btn("ControlsButton", settings, menu.Controls_Menu);
            Btn("UiEditorButton", settings, menu.UiEditor_Menu);

            // Toggle i stands for ScreenWidth[i], so Resolution1600Toggle maps to index 1.
            menu.ScreenWidth = new[] { 1280, 1600, 1920 };
            menu.resolutionToggles = new Toggle[menu.ScreenWidth.Length];
            var resolutions = settings.AddComponent<ToggleGroup>();
            for (int i = 0; i < menu.ScreenWidth.Length; i++)
            {
                // index copies i for each pass. Capturing the shared loop variable would give
                // every listener its final value, 3, which is past the end of the array.
                int index = i;
                menu.resolutionToggles[i] = Obj("Resolution" + menu.ScreenWidth[i] + "Toggle", settings).AddComponent<Toggle>();
                // All three toggles share one ToggleGroup on the settings object, so turning one
                // on turns the others off.
                menu.resolutionToggles[i].group = resolutions;
                // The listener ignores the on/off value and calls SetScreenResolution(index) on
                // every change, including when a toggle switches off because another was chosen.
                menu.resolutionToggles[i].onValueChanged.AddListener(on => menu.SetScreenResolution(index));
            }
            // The fullscreen toggle passes its bool straight to SetFullscreen.
            Obj("FullscreenToggle", settings).AddComponent<Toggle>().onValueChanged.AddListener(menu.SetFullscreen);
            var master = NewSlider("MasterVolumeSlider", settings, 1, 1);
            master.onValueChanged.AddListener(menu.SetMasterVolume);
            var music = NewSlider("MusicVolumeSlider", settings, 1, 1);
            music.onValueChanged.AddListener(menu.SetMusicVolume);
            // The menu receives the sliders in the order master, music.
            menu.volumeSliders = new[] { master, music };

            // The local player's health bar, hidden until the guardian shows it
            var health = Obj("LocalPlayerHealth").AddComponent<LocalPlayerHealthCanvas>();
            // The slider is built under the canvas before the canvas is deactivated, so it starts
            // hidden along with it.
            health.HealthCanvas = Obj("LocalHealthCanvas", health.gameObject);
            health.Health_Slider = NewSlider("LocalHealthSlider", health.HealthCanvas, 100, 100);
            health.HealthCanvas.SetActive(false);
            menu.healthCanvas_Object = health.HealthCanvas;
        }

        static void BuildZoneOne()
        {
            var zoneObject = Obj("ZoneOneManager");
            var zone = zoneObject.AddComponent<ZoneOneManager>();
            // The collectable trigger manager sits on the same object. basicTutorial is fetched
            // from that object with GetComponent rather than added here.
            zoneObject.AddComponent<ZoneOneCollectableTriggerColliderManager>();
            zone.basicTutorial = zoneObject.GetComponent<BasicMouseAndMovementTutorial>();
            // These name lists hold exactly the names given to the trigger box and the key below,
            // so renaming one side alone breaks the match.
            zone.Zone1TriggerCollidersNames = Names("AngelChatCutSceneTriggerBox");
            zone.CollectableObjectNames = Names("Zone1GateKey");
            zone.Zone1DataBase = ScriptableObject.CreateInstance<Zone1DataBase_Template>();
            zone.NPCNames = ScriptableObject.CreateInstance<NPCNames_Template>();

            // Dialogue panels (shown by the scripts) with their text boxes, the lines and the typer
            var panels = Obj("DialoguePanels").AddComponent<DialoguePanel_GameObjectContainer>();
            // Panel i and text box i belong together: DialoguePanel1 holds DialogueText1, and so
            // on up to 4.
            var boxes = new Text[4];
            var panel = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                panel[i] = Obj("DialoguePanel" + (i + 1), panels.gameObject);
                boxes[i] = Label("DialogueText" + (i + 1), panel[i], "");
            }
            // The space bar hint is added to panel 1 before the panels are hidden, so it starts
            // hidden with that panel.
            panels.DialoguePanel_1_SpaceBarText = Label("SpaceBarText", panel[0], "[Space] to continue");
            panels.DialoguePanel_1 = Hidden(panel[0]);
            panels.DialoguePanel_2 = Hidden(panel[1]);
            panels.DialoguePanel_3 = Hidden(panel[2]);
            panels.DialoguePanel_4 = Hidden(panel[3]);
            // The dialogue template gets the four text boxes in panel order.
            var lines = Obj("DialogueTemplate").AddComponent<Zone1_Intro_DialogueTemplate>();
            lines.DialogueText_Box1 = boxes[0];
            lines.DialogueText_Box2 = boxes[1];
            lines.DialogueText_Box3 = boxes[2];
            lines.DialogueText_Box4 = boxes[3];
            Obj("AutoTyper").AddComponent<Text_AutoTyper>();

            // Gate key (a loot drop), angel chat trigger box with its cut-scene camera, the angel
            var key = TriggerBox("Zone1GateKey", -5, 0, 20);
            // Zone one runs along x = -5. The local player starts at z 0, followed by the angel
            // box at 4, the cut-scene camera at 8, the text box at 9, the spirit at 10, this key
            // at 20, the gate trigger at 28 and the gate at 30. ColliderData marks the key as a
            // loot drop and not an event box, and the angel box the other way round.
            key.AddComponent<Game_Zone_CollisionTrigger>().ColliderDataBase = ColliderData("Zone1GateKey", true, false);
            key.AddComponent<CollectKey>();
            Obj("Collectables").AddComponent<Collectable_GameObjectContainer>().Gate_key = key;

            // The cut-scene camera gets a BoxCollider and is then deactivated; the angel trigger
            // box and the spirit spawner both hold a reference to it.
            var cutSceneCamera = At(Cam("CutSceneCamera", null, "CutSceneCamera"), -5, 2, 8);
            cutSceneCamera.AddComponent<BoxCollider>();
            cutSceneCamera.SetActive(false);
            var angelBox = TriggerBox("AngelChatCutSceneTriggerBox", -5, 0, 4).AddComponent<Game_Zone_CollisionTrigger>();
            angelBox.ColliderDataBase = ColliderData("AngelChatCutSceneTriggerBox", false, true);
            angelBox.cut_Scene_Camera = cutSceneCamera;
            At(Obj("DevaTheSpirit"), -5, 0, 10).AddComponent<DevaTheSpiritSpawner>().CutSceneCameraReff = cutSceneCamera;
            TriggerBox("AngelTextBox", -5, 2, 9).AddComponent<AngelTextBoxTrigger>();

            // Altar and its guardian (a collider so the player's view ray can find it)
            TriggerBox("Altar", 3, 0, 15).AddComponent<Zone1AlterTrigger>();
            var ember = At(Obj("GuardianEmber"), 0, 3, 15);
            ember.AddComponent<BoxCollider>();
            ember.AddComponent<GuardianEmber>();
            // The nameplate sits two units above the guardian at the same x and z.
            At(Obj("GuardianNameplate"), 0, 5, 15).AddComponent<CanvasLookAtCamera>();

            // The local zone player: jumping and gravity, fall damage, pop-up damage texts
            var local = Obj("LocalPlayer");
            // A CharacterController is added first so that the movement and fall components that
            // follow have it on the same object.
            local.AddComponent<CharacterController>();
            local.AddComponent<FlightControllerManager>();
            // Space is also the dialogue key: a tap's hop lands at about 7.6, so only a longer rise hurts.
            local.AddComponent<Falling>().PlayerMaxLandingMagnitude = 8;
            local.AddComponent<PlayerConditionManager>();
            var popUps = local.AddComponent<PopUpText_Manager>();
            var pool = local.AddComponent<PoolManager>();
            // The four pop-up labels are children of PopUpTextParent, which is a child of the
            // local player. The pool's panel is a separate child of the local player.
            var popUpParent = Obj("PopUpTextParent", local);
            popUpParent.AddComponent<PopUpText_Ref_Parent>();
            popUps.PopUpText_Ref_Parent = popUpParent.transform;
            popUps.PopUpText_Objects = new GameObject[4];
            for (int i = 0; i < 4; i++)
            {
                popUps.PopUpText_Objects[i] = Label("PopUpText" + (i + 1), popUpParent, "").gameObject;
            }
            pool.PopUpText_Panel = Obj("PopUpTextPanel", local).transform;
            // The local player is placed at (-5, 0, 0) after all its children are created.
            At(local, -5, 0, 0);
            Obj("DamageTutorial").AddComponent<DamageTutorial>();

            // Intro gate, loot chest and lift
            var gate = At(Obj("IntroGate"), -5, 0, 30);
            // The gate trigger stands two units in front of the gate, at z 28 against 30, and
            // holds a reference to the gate object, which carries the Animator.
            gate.AddComponent<Animator>();
            TriggerBox("IntroGateTrigger", -5, 0, 28).AddComponent<IntroGateTrigger>().Gate = gate;
            var lift = At(Obj("Lift"), 8, 0, 20);
            lift.AddComponent<Animator>();
            // The lift trigger is two units before the lift. Both Zone1_Lift_Trigger and
            // Zone1_Lift reference this same lift, and Zone1_Lift also gets the trigger object.
            var liftTrigger = TriggerBox("LiftTrigger", 8, 0, 18);
            liftTrigger.AddComponent<Zone1_Lift_Trigger>().Lift = lift;
            var zoneLift = Obj("Zone1Lift").AddComponent<Zone1_Lift>();
            zoneLift.Trigger = liftTrigger;
            zoneLift.LiftObject = lift;
            TriggerBox("LootChest", 8, 0, 12).AddComponent<LootChestAnimationTrigger>();

            var heavy = At(Obj("HeavyMovement"), 15, 0, 0);
            heavy.AddComponent<Animator>();
            heavy.AddComponent<HeavyMovement>();
        }

        /// <summary>The small behaviours, each on an object of its own.</summary>
        static void BuildSmallBehaviours()
        {
            // The launcher's UI brain comes along; this copy gives way to it.
            Obj("UiBrain").AddComponent<DontDestoryOnLoad_UiBrain>();

            // Flight gets an Animator and a CharacterController on its own object, ten units up at
            // (20, 10, 0).
            var flight = At(Obj("Flight"), 20, 10, 0);
            flight.AddComponent<Animator>();
            flight.AddComponent<CharacterController>();
            flight.AddComponent<Flight>();

            // FlightController gets the same pair of components as the local player, but on an
            // object apart from it.
            var flightController = At(Obj("FlightController"), 25, 0, 0);
            flightController.AddComponent<CharacterController>();
            flightController.AddComponent<FlightControllerManager>();

            // Both dash values are floats set through SetField by field name.
            var dash = Obj("Dash").AddComponent<Dash>();
            SetField(dash, "dashForce", 10f);
            SetField(dash, "dashDuration", 0.3f);

            // MeshSource holds an empty mesh named "Blank", and MeshSwap starts with a MeshFilter
            // but no mesh. Show on MeshSwap reports "no mesh" until a mesh is set, then its name
            // and instance id.
            var meshSource = Obj("MeshSource");
            meshSource.AddComponent<MeshFilter>().sharedMesh = new Mesh { name = "Blank" };
            var meshSwap = Obj("MeshSwap");
            meshSwap.AddComponent<MeshFilter>();
            meshSwap.AddComponent<MeshSwap>().objMesh = meshSource;

            // Lerps from (30, 0, 0) to LerpEnd at (35, 0, 0), five units along x, with lerpTime 2.
            var lerp = At(Obj("LerpingPosition"), 30, 0, 0).AddComponent<LerpingPosition>();
            lerp.endPosition = At(Obj("LerpEnd"), 35, 0, 0).transform;
            lerp.lerpTime = 2;

            var crossHair = At(Obj("CrossHair"), 0, 2, 5).AddComponent<CrossHair>();
            // The texture is 16x16 and named, so a GUI draw that carries it is listed under that
            // name and not as "texture".
            SetField(crossHair, "image", new Texture2D(16, 16) { name = "CrossHairTexture" });
            // size is given the int 32, while the angle limits are floats.
            SetField(crossHair, "size", 32);
            SetField(crossHair, "minAngle", -20f);
            SetField(crossHair, "maxAngle", 20f);

            Obj("RotatePlayer").AddComponent<RotatePlayer>();

            // An in-memory key binding set to the Q key and the jump string "space".
            var binding = ScriptableObject.CreateInstance<keyBinding>();
            binding.keyBindingVariable = KeyCode.Q;
            binding.jumpString = "space";
            Obj("InputManager").AddComponent<inputManager>().keyBinding = binding;

            // An in-memory player data asset with walkSpeed 1 and crouchSpeed 0.5.
            var playerData = ScriptableObject.CreateInstance<LocalPlayerDataEmitter>();
            playerData.walkSpeed = 1;
            playerData.crouchSpeed = 0.5f;
            Obj("EmitterHandler").AddComponent<EmitterHandler>().PlayerDataEmitter = playerData;

            var lightFade = Obj("LightFade");
            // Light intensity and audio pitch both start at 1, and these are the values show
            // reports for them, so a change made by the effect scripts is visible there.
            lightFade.AddComponent<Light>().intensity = 1;
            lightFade.AddComponent<ETFXLightFade>().life = 1;
            var pitch = Obj("PitchRandomizer");
            pitch.AddComponent<AudioSource>().pitch = 1;
            pitch.AddComponent<ETFXPitchRandomizer>();
            // The rotate vector is 90 on y and zero on the other axes.
            Obj("Rotator").AddComponent<ETFXRotation>().rotateVector = new Vector3(0, 90, 0);
        }

        /// <summary>
        /// Deactivates the object and returns it, so one expression can both hide an object and
        /// assign it.
        /// </summary>
        static GameObject Hidden(GameObject go)
        {
            go.SetActive(false);
            return go;
        }

        /// <summary>
        /// Makes a new names asset on each call; params lets callers pass one name or several.
        /// </summary>
        static Game_Zone_TriggerCollidersNames_Template Names(params string[] names)
        {
            var list = ScriptableObject.CreateInstance<Game_Zone_TriggerCollidersNames_Template>();
            list.zoneColliderNames = names;
            return list;
        }

        /// <summary>
        /// Builds a new in-memory collider description with its name and its loot-drop and
        /// event-box flags.
        /// </summary>
        static Game_Zone_ColliderObject_Template ColliderData(string name, bool lootDrop, bool eventTriggerBox)
        {
            var data = ScriptableObject.CreateInstance<Game_Zone_ColliderObject_Template>();
            data.Name = name;
            data.isLootDrop = lootDrop;
            data.isEventTriggerBox = eventTriggerBox;
            return data;
        }
    }
}
