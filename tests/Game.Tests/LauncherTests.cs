using _zalleVia_NeverRage;
using Example;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
    public class LauncherTests
    {
        [Fact]
        public void L1_WithNoServerTheLauncherReadsOfflineAndTheLightTurnsRed()
        {
            using var game = new Session(Scenes.Launcher);
            game.Until(() => !game.Get<LoginClient>("LoginClient").isOnlineAndConnected && game.Output.ToString().Contains("DISCONNECTED"));
            game.Do("wait 3.5");

            Assert.Equal("Server : Offline", game.Text("AlertText"));
            Assert.Equal(Color.red, game.Get<Image>("StatusLight").color);
            // Offline, the launcher takes no requests.
            game.Do("type UserNameField ann", "click LoginButton");
            Assert.True(game.Get<Button>("LoginButton").interactable);
        }
    }
}
