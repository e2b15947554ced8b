/*
 * Checks small world-scene behaviours, and the UI brain across scene loads, each in its own
 * server-less Session that is reset when created and when disposed. Each test drives its session
 * with typed commands (hold, release, press, wait, load), in which every wait is taken in
 * 0.02-second frames. It then reads transforms, components, the captured console output and the
 * engine host's recorded GUI draws.
 */
using System.Linq;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class SmallBehaviourTests
    {
        [Fact]
        public void M1_FlightMovesForwardClimbsOnSpaceAndSinksInTheAir()
        {
            using var game = new Session(Scenes.World);
            var flight = game.Find("Flight").transform;
            // Vector3 is a struct, so start keeps the position from before any input.
            Vector3 start = flight.position;

            game.Do("hold W", "wait 0.5", "release W");
            Assert.True(flight.position.z > start.z + 0.5f);
            // Airborne, it sank 0.05 a frame: hold, 25 frames of wait, release.
            Assert.Equal(start.y - 27 * 0.05f, flight.position.y, 3);

            float y = flight.position.y;
            game.Do("hold Space");
            // A hold alone runs one frame, so y rises by the climb of 1 and sinks by that frame's
            // 0.05, a net 0.95.
            Assert.Equal(y + 1 - 0.05f, flight.position.y, 3);
            Assert.True(game.Get<Animator>("Flight").GetBool("isFlying"));
        }

        [Fact]
        public void M2_FlightControllerRisesWhileSpaceIsHeldFallsBackAndTurns()
        {
            using var game = new Session(Scenes.World);
            var body = game.Find("FlightController").transform;

            game.Do("hold Space", "wait 0.5");
            // Half a second of holding lifts the body above 3.
            Assert.True(body.position.y > 3);
            game.Do("release Space", "wait 2");
            // Two seconds after release the body is back exactly at 0, and the CharacterController
            // reports itself grounded.
            Assert.Equal(0f, body.position.y);
            Assert.True(game.Get<CharacterController>("FlightController").isGrounded);

            // One degree a frame: 20 frames right, then 30 left.
            game.Do("hold D", "wait 0.38", "release D");
            Assert.Equal(20f, body.eulerAngles.y, 3);
            game.Do("hold A", "wait 0.58", "release A");
            // 20 degrees right minus 30 left is -10, which eulerAngles reports as 350.
            Assert.Equal(350f, body.eulerAngles.y, 3);
        }

        [Fact]
        public void M4_MeshSwapGivesItsFilterANewCopyOfTheSourceMeshEachPress()
        {
            using var game = new Session(Scenes.World);
            var filter = game.Get<MeshFilter>("MeshSwap");
            var source = game.Get<MeshFilter>("MeshSource").sharedMesh;
            // The swap target starts with no mesh, so the first press is what gives it one.
            Assert.Null(filter.sharedMesh);

            game.Do("press V");
            var first = filter.sharedMesh;
            Assert.NotNull(first);
            Assert.NotSame(source, first);

            game.Do("press V");
            Assert.NotNull(filter.sharedMesh);
            // A second press gives another copy, neither the source nor the copy of the first
            // press.
            Assert.NotSame(first, filter.sharedMesh);
            Assert.NotSame(source, filter.sharedMesh);
        }

        [Fact]
        public void M5_LerpingPositionReachesItsEndPointAfterLerpTime()
        {
            using var game = new Session(Scenes.World);
            var mover = game.Find("LerpingPosition").transform;
            Vector3 end = game.Find("LerpEnd").transform.position;

            game.Do("wait 0.3");
            // After 0.3 s the mover is past 30.1 but still at least 0.1 short of the end point.
            Assert.InRange(mover.position.x, 30.1f, end.x - 0.1f);
            // It moves on each frame while away from the end point.
            for (int i = 0; i < 2; i++)
            {
                float x = mover.position.x;
                game.Do("wait 0.02");
                Assert.True(mover.position.x > x);
            }

            // lerpTime is 2 s from the start of the game.
            game.Do("wait 1.8");
            // By 2.1 s it is past lerpTime and sits on the end point, to four decimals.
            Assert.Equal(0f, Vector3.Distance(end, mover.position), 4);
        }

        [Fact]
        public void M6_CrossHairDrawsAtTheProjectedPointAndKeepsLookHeightInRange()
        {
            using var game = new Session(Scenes.World);
            var crossHair = game.Get<CrossHair>("CrossHair");
            // The draw rectangle uses Screen.height minus the projected y, because the GUI origin
            // is top-left while screen points count from the bottom.
            Vector3 screen = Camera.main.WorldToScreenPoint(crossHair.transform.position);

            crossHair.LookHeight(5);
            game.Do("wait 0.02");
            // After one frame exactly one GUI draw is recorded.
            var draw = Assert.Single(EngineHost.GuiDraws);
            Assert.Equal(new Rect(screen.x, Screen.height - screen.y - 5, 32, 32), draw.position);

            // 5 + 30 would leave -20..20, so the change is refused whole.
            crossHair.LookHeight(30);
            game.Do("wait 0.02");
            // The drawn y is unchanged, so LookHeight(30) left the height at 5.
            Assert.Equal(Screen.height - screen.y - 5, EngineHost.GuiDraws.Single().position.y, 3);
        }

        [Fact]
        public void M7_RotatePlayerPitchReadsBackAcrossTheFold()
        {
            using var game = new Session(Scenes.World);
            var rotate = game.Get<RotatePlayer>("RotatePlayer");

            rotate.SetRotation(-30);
            // The reading is the previous reading minus the argument: -30 from 0 reads 30, then 40
            // from 30 reads -10.
            Assert.Equal(30f, rotate.GetAngle(), 3);

            // Pitching up past zero stores 350 degrees, which reads back as -10.
            rotate.SetRotation(40);
            Assert.Equal(350f, rotate.transform.eulerAngles.x, 3);
            Assert.Equal(-10f, rotate.GetAngle(), 3);
        }

        [Fact]
        public void M8_PressingTheStabKeyRebindsStabToR()
        {
            using var game = new Session(Scenes.World);
            var binding = game.Get<inputManager>("InputManager").keyBinding;

            // R is not yet the stab key, so pressing it leaves the binding on Q; pressing Q
            // rebinds it to R.
            game.Do("press R");
            Assert.Equal(KeyCode.Q, binding.keyBindingVariable);
            game.Do("press Q");
            Assert.Equal(KeyCode.R, binding.keyBindingVariable);
            // Exactly one output line is "True".
            Assert.Single(Lines(game), "True");

            // Only Stab is bound; any other name has no key.
            Assert.Equal(KeyCode.None, binding.SkillBindingKeys("Jump"));
        }

        [Fact]
        public void M9_EmitterHandlerWritesTheSharedAssetAndPrintsIt()
        {
            using var game = new Session(Scenes.World);
            // The handler's PlayerDataEmitter asset, whose values Start wrote and printed.
            var data = game.Get<EmitterHandler>("EmitterHandler").PlayerDataEmitter;

            // Start overwrote OnEnable's runSpeed and the Inspector's walkSpeed.
            Assert.Contains("7 2 0.5", Lines(game));
            Assert.Equal(7f, data.runSpeed);
            Assert.Equal(2f, data.walkSpeed);
            Assert.Equal(0.5f, data.crouchSpeed);
        }

        [Fact]
        public void M10_LightFadesPitchIsRandomizedAndRotatorTurns()
        {
            using var game = new Session(Scenes.World);
            var light = game.Get<Light>("LightFade");
            var rotator = game.Find("Rotator").transform;
            float angle = rotator.eulerAngles.y;
            float pitch = game.Get<AudioSource>("PitchRandomizer").pitch;
            // The pitch lies in 0.9 to 1.1, and not equal to 1 shows it was randomized rather than
            // left at the default.
            Assert.InRange(pitch, 0.9f, 1.1f);
            Assert.NotEqual(1f, pitch);

            // Life 1 s: 0.02 of the intensity a frame, the start frame and 25 more.
            game.Do("wait 0.5");
            Assert.Equal(0.48f, light.intensity, 3);
            // The rotator has turned 45 degrees over the same half second.
            Assert.Equal(angle + 45f, rotator.eulerAngles.y, 2);

            game.Do("wait 0.6");
            // At 1.1 s, past its one-second life, the Light component is gone.
            Assert.Null(game.Get<Light>("LightFade"));
        }

        [Fact]
        public void M11_UiBrainSurvivesASceneLoadAndASecondCopyDestroysItself()
        {
            using var game = new Session(Scenes.Launcher);
            var brain = game.Find("UiBrain");

            game.Do("load " + Scenes.GameLoader, "wait 0.02");
            // The load keeps the same UiBrain object.
            Assert.Same(brain, game.Find("UiBrain"));

            // The launcher built again brings a second copy, which removes its own object.
            game.Do("load " + Scenes.Launcher, "wait 0.02");
            // Objects are scanned by name, because Find would return only one match.
            var brains = EngineHost.Objects.Where(g => g.name == "UiBrain").ToList();
            Assert.Same(brain, Assert.Single(brains));
            // The static DOL still points to the first copy's component.
            Assert.Same(brain.GetComponent<DontDestoryOnLoad_UiBrain>(), DontDestoryOnLoad_UiBrain.DOL);
        }

        static string[] Lines(Session game)
        {
            // Trailing carriage returns are stripped so lines compare equal under either line
            // ending.
            return game.Output.ToString().Split('\n').Select(l => l.TrimEnd('\r')).ToArray();
        }
    }
}
