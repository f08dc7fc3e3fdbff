/*
 * Boots to the main menu and checks what a fresh start shows and logs, that the service window
 * opens and closes, and what the back command does. Back quits from the main menu but only closes
 * a popup that is open. The SDK check compares the whole AndroidJavaObject call log, so boot must
 * call InitSdk before LoginGame and nothing else.
 */
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class StartTests : GameTest
    {
        [Fact]
        public void StartShowsTheMainMenuAndStartsTheSdk()
        {
            Boot();
            string screen = Screen();
            Assert.Contains("[UIMainMenu]", screen);
            Assert.Contains("Start: button", screen);
            Assert.Contains("bottomRight/kefu: button", screen);
            // This fails if any text on the screen contains Edit, not only a control with that
            // name.
            Assert.DoesNotContain("Edit", screen);
            Assert.Equal(new[] { "InitSdk", "LoginGame" }, AndroidJavaObject.Calls.ToArray());
        }

        [Fact]
        public void ServiceWindowOpensAndCloses()
        {
            Boot();
            Run("click bottomRight/kefu", "wait 0.5");
            Assert.Contains("[UIService]", Screen());
            Run("click Center/Close", "wait 0.5");
            Assert.DoesNotContain("[UIService]", Screen());
            Assert.Contains("[UIMainMenu]", Screen());
        }

        [Fact]
        public void BackOnTheMainMenuQuits()
        {
            Boot();
            Run("back");
            Assert.True(Application.isQuitting);
        }

        [Fact]
        public void BackOnAPopupClosesItAndDoesNotQuit()
        {
            Boot();
            Run("click bottomRight/kefu", "wait 0.5", "back", "wait 0.5");
            Assert.False(Application.isQuitting);
            Assert.DoesNotContain("[UIService]", Screen());
        }
    }
}
