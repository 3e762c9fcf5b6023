/*
 * Tests that the saved game survives a round trip. One path goes through Engine's serializers on
 * an in-memory stream, another goes through a SharedSaveDevice writing real files. The tests drive
 * every static a GameData field mirrors through SetProgress and compare ProgressText snapshots
 * before and after. Because the statics are shared, each test sets all of them itself before
 * snapshotting. The last test swaps the static StorageDevice.RootPath and must restore it for the
 * other tests in the "Game" collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using AcidRainHeroes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Xunit;

namespace AcidRainHeroes.Tests
{
    /// <summary>
    /// The saved game (GameData through Engine's serializers) and the save device that keeps it
    /// in files.
    /// </summary>
    [Collection("Game")]
    public class SaveTests
    {
        /// <summary>
        /// Shared through the "Game" collection fixture; its SaveFolder is where the device writes
        /// files.
        /// </summary>
        readonly GameDriver game;

        public SaveTests(GameDriver game)
        {
            this.game = game;
        }

        /// <summary>
        /// The static twin of each GameData field: its name without "Saved".
        /// </summary>
        static FieldInfo StaticTwin(FieldInfo field)
        {
            // Strips the five-letter suffix, so a field named "XSaved" maps to "X"; a name without
            // the suffix is used as is.
            string name = field.Name.EndsWith("Saved") ? field.Name.Substring(0, field.Name.Length - 5) : field.Name;
            // Every GameData field needs a twin in one of these two classes, or callers
            // dereference null.
            return typeof(StaticGameVariables).GetField(name) ?? typeof(StaticGameStates).GetField(name);
        }

        /// <summary>
        /// Sets every saved static: flags to the value given, counts and split-screen settings to
        /// values that differ between the two calls the tests make.
        /// </summary>
        static void SetProgress(bool value)
        {
            foreach (FieldInfo field in typeof(GameData).GetFields())
            {
                FieldInfo twin = StaticTwin(field);
                // Non-bool, non-int twins are taken to be enums with at least two values. A call
                // with true picks the value at index 1 of Enum.GetValues, and a call with false
                // picks index 0, so the two calls always differ.
                if (twin.FieldType == typeof(bool))
                    twin.SetValue(null, value);
                else if (twin.FieldType == typeof(int))
                    twin.SetValue(null, value ? 17 : 0);
                else
                    twin.SetValue(null, Enum.GetValues(twin.FieldType).GetValue(value ? 1 : 0));
            }
        }

        static string ProgressText()
        {
            // Gives one comparable string of Name=value pairs, in GetFields order, so a single
            // Assert.Equal checks every field at once.
            return string.Join(",", typeof(GameData).GetFields().Select(f => StaticTwin(f).Name + "=" + StaticTwin(f).GetValue(null)));
        }

        static byte[] Save()
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // The writer is disposed before ToArray so its buffer is flushed. ToArray still
                // works after disposing the writer has closed the MemoryStream.
                using (StreamWriter writer = new StreamWriter(stream))
                {
                    Engine.SaveGameSerialize(writer);
                }
                return stream.ToArray();
            }
        }

        static void Load(byte[] data)
        {
            // The reader takes ownership of the MemoryStream and closes it on dispose.
            using (StreamReader reader = new StreamReader(new MemoryStream(data)))
            {
                Engine.LoadGameSerialize(reader);
            }
        }

        [Fact]
        public void SavedProgressRestoresEveryFlagCountAndSplitScreenSetting()
        {
            SetProgress(true);
            string saved = ProgressText();
            byte[] data = Save();

            // Resetting to false first means a load that restored nothing would leave the
            // snapshots different.
            SetProgress(false);
            Load(data);

            Assert.Equal(saved, ProgressText());
        }

        [Fact]
        public void AFileThatIsNotAGameDataLeavesTheStateAsItWas()
        {
            SetProgress(true);
            string before = ProgressText();

            // The XML root is not the expected one, so deserialization fails before any static is
            // assigned.
            Assert.ThrowsAny<InvalidOperationException>(() => Load(Encoding.UTF8.GetBytes("<Other><Flag>1</Flag></Other>")));

            Assert.Equal(before, ProgressText());
        }

        /// <summary>
        /// A save device whose device has been chosen, as the title screen chooses it.
        /// </summary>
        static SharedSaveDevice SelectedDevice(string container)
        {
            SharedSaveDevice device = new SharedSaveDevice(container);
            bool selected = false;
            device.DeviceSelected += (s, e) => selected = true;
            // One Update after the prompt is enough for the device to be chosen and DeviceSelected
            // to fire.
            device.PromptForDevice();
            device.Update(new GameTime());
            Assert.True(selected);
            return device;
        }

        [Fact]
        public void SaveThenLoadRoundTripsTheGameThroughRealFiles()
        {
            SharedSaveDevice device = SelectedDevice("SaveTests");
            // The device keeps each container in its own folder under SaveFolder.
            string path = Path.Combine(game.SaveFolder, "SaveTests", Engine.FileName);

            SetProgress(true);
            string saved = ProgressText();
            Assert.True(device.Save(Engine.FileName, new SaveAction(Engine.SaveGameSerialize)));
            Assert.True(File.Exists(path));
            Assert.True(device.FileExists(Engine.FileName));

            SetProgress(false);
            Assert.True(device.Load(Engine.FileName, new LoadAction(Engine.LoadGameSerialize)));
            Assert.Equal(saved, ProgressText());

            Assert.True(device.Delete(Engine.FileName));
            Assert.False(File.Exists(path));
            Assert.False(device.FileExists(Engine.FileName));
            // A second Delete, and a Load of the removed file, both report failure with false
            // rather than throwing.
            Assert.False(device.Delete(Engine.FileName));
            Assert.False(device.Load(Engine.FileName, new LoadAction(Engine.LoadGameSerialize)));
        }

        [Theory]
        [InlineData(SaveDeviceEventResponse.Nothing, 1, 0)]
        [InlineData(SaveDeviceEventResponse.Prompt, 2, 1)]
        [InlineData(SaveDeviceEventResponse.Force, 2, 0)]
        public void ASelectionWithNoDeviceRaisesCanceledAndFollowsTheResponse(SaveDeviceEventResponse response, int selections, int prompts)
        {
            string blocker = Path.Combine(game.SaveFolder, "blocker");
            Directory.CreateDirectory(game.SaveFolder);
            // A file named blocker makes any root under it impossible to create as a directory, so
            // device selection fails and raises DeviceSelectorCanceled.
            File.WriteAllText(blocker, "");
            string root = StorageDevice.RootPath;
            StorageDevice.RootPath = Path.Combine(blocker, "SavedGames");
            try
            {
                SharedSaveDevice device = new SharedSaveDevice("SaveTests");
                int canceled = 0, promptsClosed = 0;
                // The handler's Response decides the next step. With Nothing, selection stops
                // after one cancel. With Prompt, the reselect prompt closes once and the selector
                // runs again (2 cancels, 1 prompt). With Force, the selector runs again with no
                // prompt (2, 0).
                device.DeviceSelectorCanceled += (s, e) => { canceled++; e.Response = response; };
                device.DeviceReselectPromptClosed += (s, e) => promptsClosed++;

                device.PromptForDevice();
                // Selector, then the step the response asks for, then the selector again.
                for (int i = 0; i < 3; i++)
                    device.Update(new GameTime());

                Assert.Equal(selections, canceled);
                Assert.Equal(prompts, promptsClosed);
                Assert.False(device.FileExists(Engine.FileName));
            }
            finally
            {
                // RootPath is static, so it must be restored even when an assert fails.
                StorageDevice.RootPath = root;
            }
        }
    }
}
