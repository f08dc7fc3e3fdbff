using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
    /// <summary>
    /// Boots the game as the player does, on a fresh save in a temp folder, with the game's
    /// static state as in a new process.
    /// </summary>
    public abstract class GameTest : IDisposable
    {
        protected readonly string SaveFolder;

        readonly CultureInfo culture = CultureInfo.CurrentCulture;

        protected GameTest()
        {
            SaveFolder = Path.Combine(Path.GetTempPath(), "game-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(SaveFolder);
            PlayerPrefs.Folder = SaveFolder;
        }

        /// <summary>Sets PlayerPrefs before the boot, as a save that already holds them.</summary>
        protected void Save(string key, int value) { PlayerPrefs.SetInt(key, value); }

        /// <summary>Boots a returning player's save (a level open), which starts on the main menu.</summary>
        protected void Boot(string scene = null)
        {
            if (!PlayerPrefs.HasKey("AC_Small_Level")) Save("AC_Small_Level", 0);
            BootNew(scene);
        }

        /// <summary>Boots the save as it is: without progress it is a new save, which plays the intro.</summary>
        protected void BootNew(string scene = null)
        {
            Engine.Reset();
            ResetStatics(typeof(GameStart).Assembly);
            GamePlayer.Boot(SaveFolder, scene);
        }

        /// <summary>Until the test ends, the culture of a device that writes decimals with a comma.</summary>
        protected static void UseCommaDecimals()
        {
            CultureInfo comma = (CultureInfo)CultureInfo.InvariantCulture.Clone();
            comma.NumberFormat.NumberDecimalSeparator = ",";
            comma.NumberFormat.NumberGroupSeparator = ".";
            CultureInfo.CurrentCulture = comma;
        }

        protected string Run(params string[] commands)
        {
            string output = "";
            foreach (string c in commands) output += GamePlayer.Execute(c);
            return output;
        }

        protected string Screen() { return GamePlayer.Screen(); }

        /// <summary>Enters the level (1-based), with the levels up to it open (no tutorial on it), stamina and stars for its conditions, picks the listed troops and starts.</summary>
        protected void Fight(int level, params int[] items)
        {
            Save("AC_Small_Level", level);
            Save("55001", 60);
            for (int i = 0; i < level - 1; i++) Save(i.ToString(), 3);
            Boot();
            Run("click Start", "click Level" + level, "wait 1");
            foreach (int item in items) Run("click MilitoryList/Item" + item);
            Run("click StartGame", "wait 0.5");
        }

        /// <summary>A blow that destroys the core of the castle's core room: the battle is won.</summary>
        protected static void DestroyTheCore()
        {
            ModelRoom room = ModelBattlefield.Instance.modelCastle.modelRoomList.First(r => r.BuildType == BuildingTypes.RoomCore);
            Core.MVC.NotifyManager.RaiseEvent(EventTypes.UnitAttack, room.theCore, 10000);
        }

        /// <summary>Every other room and tower destroyed, then the core: a map's three goals are met.</summary>
        protected static void DestroyTheCastle()
        {
            foreach (ModelRoom room in ModelBattlefield.Instance.modelCastle.modelRoomList.Where(r => r.BuildType != BuildingTypes.RoomCore))
                Core.MVC.NotifyManager.RaiseEvent(EventTypes.UnitAttack, room.theCore, 10000);
            foreach (ModelDefense tower in ModelBattlefield.Instance.modelCastle.modelDefenseList)
                Core.MVC.NotifyManager.RaiseEvent(EventTypes.UnitAttack, tower.theCore, 10000);
            DestroyTheCore();
        }

        /// <summary>The dropped troops that are on the field.</summary>
        protected static ViewUnit[] Troops()
        {
            return Engine.LiveObjects().Where(o => o.activeInHierarchy && o.layer == 10).Select(o => o.GetComponent<ViewUnit>()).ToArray();
        }

        static List<KeyValuePair<FieldInfo, object>> initial;

        /// <summary>Puts every static field of the game back to its value in a new process.</summary>
        static void ResetStatics(Assembly assembly)
        {
            if (initial == null)
            {
                initial = new List<KeyValuePair<FieldInfo, object>>();
                foreach (Type t in assembly.GetTypes())
                {
                    if (t.ContainsGenericParameters) continue;
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        if (!f.IsLiteral) initial.Add(new KeyValuePair<FieldInfo, object>(f, Copy(f.GetValue(null))));
                }
            }
            foreach (KeyValuePair<FieldInfo, object> kv in initial)
                if (!kv.Key.IsInitOnly) kv.Key.SetValue(null, Copy(kv.Value));
        }

        static object Copy(object value)
        {
            if (value is IDictionary || value is IList && !(value is Array))
                return Activator.CreateInstance(value.GetType(), value);
            return value;
        }

        public void Dispose()
        {
            List<Exception> errors = new List<Exception>(Engine.Errors);
            Engine.Reset();
            CultureInfo.CurrentCulture = culture;
            Assert.True(errors.Count == 0, string.Join("\n", errors));
            try { Directory.Delete(SaveFolder, true); } catch (IOException) { }
        }
    }
}
