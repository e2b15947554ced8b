/*
 * Exercises the World scene end to end. Each test opens its own Session, which its using
 * declaration disposes. It drives input through Session.Do command strings such as hold, release,
 * press, mousebutton and wait, then reads back cursor state, transforms and Animator parameters.
 * Spawn builds players from the ObjectSpawner's prefab and is shared with ZoneTests, so any change
 * to its setup reaches both classes.
 */
using _CalnoNex_NeverRage;
using _zalleVia_NeverRage;
using com.ootii.Cameras;
using Example;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class WorldTests
    {
        /// <summary>A player from the scene's GlobalPlayer prefab, set up right after Instantiate as GameWorld_ObjectSpawner does.</summary>
        internal static GlobalPlayer Spawn(Session game, string id, bool deviceUser)
        {
            // Each call instantiates a new copy, so a test can hold two players at once, as W6
            // does. No position is passed to Instantiate, so the copy keeps the prefab's own
            // position.
            var prefab = game.Get<GameWorld_ObjectSpawner>("ObjectSpawner").GameObjectsDataBaseTemplate.GlobalPlayer_Prefab;
            var player = Object.Instantiate(prefab).GetComponent<GlobalPlayer>();
            // ID and NAME both get the same id. isDeviceUser marks which player the scene treats
            // as the one on this device, which W6 checks through the cameras.
            player.DataBase.ID = id;
            player.DataBase.NAME = id;
            player.isDeviceUser = deviceUser;
            return player;
        }

        [Fact]
        public void W5_EscapeTogglesTheCursorBetweenLockedAndFree()
        {
            using var game = new Session(Scenes.World);
            // The wait lets the scene run before the cursor is read. The lock is expected with no
            // key pressed yet.
            game.Do("wait 0.1");
            Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
            Assert.False(Cursor.visible);

            // Two presses of Escape must return to the starting state, so each press is a plain
            // toggle between locked and free.
            game.Do("press Escape", "wait 0.1");
            Assert.Equal(CursorLockMode.None, Cursor.lockState);
            Assert.True(Cursor.visible);

            game.Do("press Escape", "wait 0.1");
            Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
            Assert.False(Cursor.visible);
        }

        [Fact]
        public void W6_OnlyTheDeviceUsersCameraStaysAndItPausesAndSwitchesOff()
        {
            using var game = new Session(Scenes.World);
            // The non-device player is spawned before the device user. After the wait, only the
            // device user's camera may stay active and carry the MainCamera tag, the tag
            // Camera.main looks up.
            var other = Spawn(game, "p2", false).GetComponentInChildren<NetworkCamera_Handler>();
            var handler = Spawn(game, "p1", true).GetComponentInChildren<NetworkCamera_Handler>();
            game.Do("wait 0.1");

            Assert.False(other.gameObject.activeSelf);
            Assert.Equal("Untagged", other.gameObject.tag);
            Assert.True(handler.gameObject.activeInHierarchy);
            Assert.Equal("MainCamera", handler.gameObject.tag);

            // Pausing acts on the CameraController component and disabling acts on the Camera
            // component, so each pair checks a different component on the handler's object.
            handler.PauseCamera();
            Assert.False(handler.GetComponent<CameraController>().enabled);
            handler.UnPauseCamera();
            Assert.True(handler.GetComponent<CameraController>().enabled);
            handler.DisableCamera();
            Assert.False(handler.GetComponent<Camera>().enabled);
            handler.EnableCamera();
            Assert.True(handler.GetComponent<Camera>().enabled);
        }

        [Fact]
        public void W7_FreeMovementWalksThenECombatStanceStrafesAndRaisesTheShield()
        {
            using var game = new Session(Scenes.World);
            var player = Spawn(game, "p1", true);
            var animator = player.GetComponent<Animator>();
            game.Do("wait 0.1");

            // The z check assumes the player starts below 1 on z; a one-second hold of W must
            // carry it past that.
            game.Do("hold W", "wait 1", "release W", "wait 0.5");
            Assert.True(player.transform.position.z > 1);

            // E (on release) switches to the combat stance, where D strafes sideways.
            game.Do("press E", "wait 0.1");
            Assert.True(player.GetComponent<FreeMovementControllerTest>().inCombatMode);
            Assert.True(animator.GetBool("isInCombat"));
            float x = player.transform.position.x;
            game.Do("hold D", "wait 0.5");
            // With D still held after half a second, Horizontal is expected at exactly 1, not at a
            // value still rising toward it.
            Assert.Equal(1f, animator.GetFloat("Horizontal"));
            game.Do("release D", "wait 0.1");
            Assert.True(player.transform.position.x > x + 0.5f);

            // The mouse button is checked with no wait in between, so ShieldUp must follow the
            // button within the same step.
            game.Do("mousebutton 1 down");
            Assert.True(animator.GetBool("ShieldUp"));
            game.Do("mousebutton 1 up");
            Assert.False(animator.GetBool("ShieldUp"));

            // From a standstill the stance jogs forward on W and back on S.
            float z = player.transform.position.z;
            game.Do("hold W", "wait 0.5", "release W");
            Assert.True(player.transform.position.z > z + 0.5f);
            z = player.transform.position.z;
            game.Do("hold S", "wait 0.5", "release S");
            Assert.True(player.transform.position.z < z - 0.5f);
        }

        [Fact]
        public void W7_HeavyMovementSetsItsAnimatorFromTheKeys()
        {
            using var game = new Session(Scenes.World);
            var animator = game.Get<Animator>("HeavyMovement");

            game.Do("hold W", "wait 0.2");
            Assert.Equal(1f, animator.GetFloat("Vertical"));
            game.Do("release W", "hold D", "wait 0.2");
            Assert.Equal(0f, animator.GetFloat("Vertical"));
            Assert.Equal(1f, animator.GetFloat("Horizontal"));
            game.Do("release D", "mousebutton 1 down");
            Assert.Equal(0f, animator.GetFloat("Horizontal"));
            Assert.True(animator.GetBool("isShieldUp"));
            game.Do("mousebutton 1 up");
            Assert.False(animator.GetBool("isShieldUp"));
        }

        [Fact]
        public void W7_NetworkLocomotionMoveSetsTheFreeStateSpeedByItsHashId()
        {
            using var game = new Session(Scenes.World);
            var player = Spawn(game, "p1", true);
            game.Do("wait 0.1");
            var animator = player.GetComponent<Animator>();
            // The speed parameter starts at zero before any Move call.
            Assert.Equal(0f, animator.GetFloat("freeStateMovementSpeed"));

            // A full walk, with the smoothing velocity kept between calls, is most of the way there after ten
            // frames and settles at half the free state speed.
            float velocity = 0;
            // The smoothing velocity is passed by ref, so it carries over from one call to the
            // next. The assertion below passes for i from 0 to 8 and binds from i = 9, the tenth
            // call, onward. After all 200 calls the value must equal 0.5 to two decimal places.
            for (int i = 0; i < 200; i++)
            {
                player.GetComponent<NetworkFreeLocomotionController>().Move(new Vector2(0, 1), false, 6, 2, ref velocity, 0.1f);
                Assert.True(i < 9 || animator.GetFloat("freeStateMovementSpeed") > 0.4f);
            }
            Assert.Equal(0.5f, animator.GetFloat("freeStateMovementSpeed"), 2);
        }
    }
}
