/*
 * Drives the castle editor scene through player commands and checks what the screen and the save
 * folder show. Load boots the editor and loads a map by its id. Cell turns a grid cell into the
 * screen pixels that drag and press commands take. With these the tests move, save, clean and
 * delete buildings, then read back the layout, the troop counts and the CSV row that the save
 * writes.
 */
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    /// <summary>
    /// The castle editor, started as the engine's editor starts a scene. Its camera sees x 24..76
    /// and y -5.3..29.3; grid cell (x, y) is at world x + 27, y.
    /// </summary>
    public class EditorTests : GameTest
    {
        /// <summary>The screen point of the middle of grid cell (x, y).</summary>
        static string Cell(float x, float y)
        {
            // World units per screen pixel: 30·tan(30°)·2 is the 34.64-unit view height, spread
            // over 640 pixels, which gives about 0.0541 each.
            float scale = 30f * (float)System.Math.Tan(System.Math.PI / 6) * 2f / 640f;
            // Moves the cell to its middle (+0.5), to world x (+27) and to the view's corner
            // (24.02, -5.32), then divides by the scale. Cell(1, 1) gives 4.48 / 0.0541 and 6.82 /
            // 0.0541, printed as "83 126".
            return ((x + 27.5f - 24.02f) / scale).ToString("0", CultureInfo.InvariantCulture) + " " + ((y + 0.5f + 5.32f) / scale).ToString("0", CultureInfo.InvariantCulture);
        }

        void Load(string map)
        {
            Boot("SceneCastleEdit");
            Run("type Input " + map, "click btnLoadCastal");
        }

        [Fact]
        public void LoadingAMapShowsItsBuildingsAndItsTroops()
        {
            Load("1000");
            string screen = Screen();
            Assert.Contains("building 10001 at (6, 0)", screen);
            Assert.Contains("building 10000 at (12, 0)", screen);
            Assert.Contains("building 20000 at (18, 0)", screen);
            Assert.Contains("building 10020011 at (7, 4)", screen);
            Assert.Contains("MilitaryItem(Clone)#1/Count: \"10\"", screen);
            Assert.Contains("MilitaryItem(Clone)#2/Count: \"0\"", screen);
        }

        [Fact]
        public void AnIconPlacesARoomWhichDragsAlongTheGridShowsRedWhereItDoesNotFitAndAHeldTouchDeletesIt()
        {
            Load("1000");
            Run("click BuildingMenu/10002");
            Assert.Contains("building 10002 at (0, 0)", Screen());
            // Grabs the new room at its cell (1, 1) and moves it 7.3 cells right. It snaps to the
            // nearest cell, x 7, where it overlaps building 10001 at x 6, which turns red.
            Run("drag " + Cell(1, 1) + " " + Cell(8.3f, 1));
            Assert.Contains("building 10001 at (6, 0) red", Screen());
            Assert.Contains("building 10002 at (7, 0)", Screen());
            Run("click btnSave");
            // The save is refused while a building is shown red.
            Assert.Contains("Result: \"建筑摆放不合理，无法保存数据\"", Screen());
            // +17.3 and +5.3 from (7, 0) round to (24, 5), a place that is also shown red.
            Run("drag " + Cell(8, 1) + " " + Cell(25.3f, 6.3f));
            Assert.Contains("building 10002 at (24, 5) red", Screen());
            // Moving back by 4.3 and 5.3 gives 19.7 and -0.3, which round to (20, 0), where
            // nothing is red.
            Run("drag " + Cell(25, 6) + " " + Cell(20.7f, 0.7f));
            Assert.Contains("building 10002 at (20, 0)", Screen());
            Assert.DoesNotContain(" red", Screen());
            // A touch held for one second on the room removes it.
            Run("press " + Cell(21, 1) + " 1");
            Assert.DoesNotContain("building 10002", Screen());
        }

        [Fact]
        public void SaveWritesTheLayoutAndTroopsWhichLoadAgain()
        {
            Load("1000");
            // Left Ctrl held: a click lowers the count, which stops at 0.
            Input.PressKey(KeyCode.LeftControl);
            Engine.Frame();
            Run("click MilitaryItem(Clone)#2");
            Run("click MilitaryItem(Clone)#2", "click MilitaryItem(Clone)#2", "drag " + Cell(7, 1) + " " + Cell(24.3f, 1), "click btnSave");
            Assert.Contains("Result: \"数据已保存\"", Screen());
            // The saved row starts with map 1000. Building ids, their x list and their y list
            // follow in matching order, then troop id;count pairs and 180. Building 10001 sits at
            // x 23, because the drag of 17.3 from x 6 rounds to 23.
            string file = File.ReadAllText(Path.Combine(SaveFolder, "TemplateCastleMap.csv"));
            Assert.Contains("\n1000,1,10001;10000;20000;10020001;10020011,23;12;18;13;7,0;0;0;4;4,10010001;10;10010002;2,180,", file);

            Run("click btnClean");
            Assert.DoesNotContain("[Editor]", Screen());
            // After btnClean the editor's buildings are gone and the troop counts read 0, until
            // btnLoadCastal reads the saved row back.
            Assert.Contains("MilitaryItem(Clone)#1/Count: \"0\"", Screen());
            Run("click btnLoadCastal");
            Assert.Contains("building 10001 at (23, 0)", Screen());
            Assert.Contains("MilitaryItem(Clone)#2/Count: \"2\"", Screen());

            Run("click btnClean", "click btnSave");
            // With the editor cleaned, the same map saves with empty building and troop lists.
            Assert.Contains("\n1000,1,,,,", File.ReadAllText(Path.Combine(SaveFolder, "TemplateCastleMap.csv")));
        }

        [Fact]
        public void ClearWipesTheSaveAndExitGoesToTheMainMenu()
        {
            Save("50001", 500);
            Load("1000");
            // The gold saved as 500 under 50001 is gone after btnClear; btnExit then loads
            // SceneBattlePre with the main menu.
            Run("click btnClear");
            Assert.False(PlayerPrefs.HasKey("50001"));
            Run("click btnExit", "wait 1");
            Assert.Equal("SceneBattlePre", Application.loadedLevelName);
            Assert.Contains("[UIMainMenu]", Screen());
            Assert.DoesNotContain("[UIEditScene]", Screen());
        }
    }
}
