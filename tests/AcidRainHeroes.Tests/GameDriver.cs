using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using AcidRainHeroes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AcidRainHeroes.Tests
{
    /// <summary>
    /// Runs the real Engine on a thread of its own (MonoGame draws only from the thread that made
    /// the game) and steps it one frame at a time. Tests hand it work with Do; input goes to the
    /// top screen through InputState's state arrays, as ScreenManager hands it on.
    /// </summary>
    public sealed class GameDriver : IDisposable
    {
        readonly BlockingCollection<Action> work = new BlockingCollection<Action>();
        readonly Thread thread;

        public Engine Game { get; private set; }
        public ScreenManager Screens { get; private set; }

        /// <summary>
        /// The screen on top after the game's first frame.
        /// </summary>
        public GameScreen StartScreen { get; private set; }

        /// <summary>
        /// The folder the storage replacement keeps this run's saves in.
        /// </summary>
        public string SaveFolder { get; private set; }

        public GameDriver()
        {
            SaveFolder = Path.Combine(Path.GetTempPath(), "AcidRainHeroesTests-" + Environment.ProcessId);
            StorageDevice.RootPath = SaveFolder;

            thread = new Thread(() =>
            {
                foreach (Action action in work.GetConsumingEnumerable())
                    action();
            });
            thread.IsBackground = true;
            thread.Start();

            Do(() =>
            {
                Game = new Engine();
                Game.RunOneFrame();
                Screens = Game.Components.OfType<ScreenManager>().Single();
                StartScreen = Screens.GetScreens().Last();
            });
        }

        /// <summary>
        /// Runs an action on the game's thread and waits for it; its exception is thrown here.
        /// </summary>
        public void Do(Action action)
        {
            Exception error = null;
            using (ManualResetEventSlim done = new ManualResetEventSlim())
            {
                work.Add(() =>
                {
                    try { action(); }
                    catch (Exception e) { error = e; }
                    finally { done.Set(); }
                });
                done.Wait();
            }
            if (error != null)
                throw new AggregateException(error);
        }

        public T Get<T>(Func<T> read)
        {
            T value = default(T);
            Do(() => value = read());
            return value;
        }

        /// <summary>
        /// Runs frames of the game.
        /// </summary>
        public void Frames(int count)
        {
            Do(() =>
            {
                for (int i = 0; i < count; i++)
                    Game.RunOneFrame();
            });
        }

        /// <summary>
        /// Runs frames until the condition holds; false when it never did.
        /// </summary>
        public bool FramesUntil(Func<bool> condition, int maxFrames = 600)
        {
            return Get(() =>
            {
                for (int i = 0; i < maxFrames; i++)
                {
                    if (condition())
                        return true;
                    Game.RunOneFrame();
                }
                return condition();
            });
        }

        public GameScreen Top
        {
            get { return Get(() => Screens.GetScreens().LastOrDefault()); }
        }

        /// <summary>
        /// Runs frames until a screen of that type is on top and active.
        /// </summary>
        public T WaitForScreen<T>(int maxFrames = 600) where T : GameScreen
        {
            Assert.True(FramesUntil(() => Screens.GetScreens().LastOrDefault() is T t && t.IsActive, maxFrames),
                "no active " + typeof(T).Name + " on top; top is " + Top?.GetType().Name);
            return (T)Top;
        }

        /// <summary>
        /// Hands one press of the keys to the top screen, as a frame's InputState, and runs a
        /// frame. The one keyboard counts for every player, as InputState reads it.
        /// </summary>
        public void Press(params Keys[] keys)
        {
            InputState input = new InputState();
            for (int i = 0; i < InputState.MaxInputs; i++)
                input.CurrentKeyboardStates[i] = new KeyboardState(keys);
            Do(() =>
            {
                Screens.GetScreens().Last().HandleInput(input);
                Game.RunOneFrame();
            });
        }

        /// <summary>
        /// In play, closes the opening text with Space, which starts the story (StartUp).
        /// </summary>
        public void CloseTheOpeningText()
        {
            Assert.True(FramesUntil(() => GameplayScreen.GameMessageOn));
            for (int i = 0; i < 10 && Get(() => StaticGameStates.missionState) == StaticGameStates.MissionState.Prelude; i++)
            {
                Press(Keys.Space);
                Frames(10);
            }
            Assert.Equal(StaticGameStates.MissionState.StartUp, Get(() => StaticGameStates.missionState));
        }

        /// <summary>
        /// Holds keys down on MonoGame's keyboard, which the heroes and the second player's join
        /// read for themselves (Keyboard.GetState) rather than through InputState; no keys lets
        /// them all go. The keys go into MonoGame's own list of pressed keys, where SDL's key
        /// events put them.
        /// </summary>
        public void Hold(params Keys[] keys)
        {
            Do(() =>
            {
                List<Keys> pressed = (List<Keys>)typeof(Keyboard).GetField("_keys", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                pressed.Clear();
                pressed.AddRange(keys);
            });
        }

        /// <summary>
        /// Holds keys down while frames run until the condition holds; false when it never did.
        /// </summary>
        public bool HoldUntil(Func<bool> condition, int maxFrames, params Keys[] keys)
        {
            Hold(keys);
            try
            {
                return FramesUntil(condition, maxFrames);
            }
            finally
            {
                Hold();
            }
        }

        /// <summary>
        /// The newest game component of a type (that matches), read on the game's thread.
        /// </summary>
        public T Component<T>(Func<T, bool> match = null)
        {
            return Get(() => Find(match));
        }

        /// <summary>
        /// The newest game component of a type (that matches); on the game's thread only.
        /// </summary>
        public T Find<T>(Func<T, bool> match = null)
        {
            return Game.Components.OfType<T>().Last(component => match == null || match(component));
        }

        /// <summary>
        /// Hands one press of a pad's buttons to the top screen.
        /// </summary>
        public void PressButtons(PlayerIndex player, params Buttons[] buttons)
        {
            InputState input = new InputState();
            input.CurrentGamePadStates[(int)player] = new GamePadState(new GamePadThumbSticks(), new GamePadTriggers(), new GamePadButtons(buttons.Aggregate((Buttons)0, (a, b) => a | b)), new GamePadDPad());
            Do(() =>
            {
                Screens.GetScreens().Last().HandleInput(input);
                Game.RunOneFrame();
            });
        }

        /// <summary>
        /// Replaces every screen with the given ones, in trial mode unless told otherwise.
        /// </summary>
        public void ShowOnly(bool trial, params GameScreen[] screens)
        {
            Do(() =>
            {
                Guide.IsTrialMode = trial;
                foreach (GameScreen screen in Screens.GetScreens())
                    Screens.RemoveScreen(screen);
                foreach (GameScreen screen in screens)
                    Screens.AddScreen(screen, null);
            });
        }

        /// <summary>
        /// Passes the title as a player does, which chooses the save device, and stops on the
        /// hero screen.
        /// </summary>
        public void PassTitle()
        {
            Do(() => Engine.SaveDevice = null);
            ShowOnly(true, new AcidRainTitleScreen());
            WaitForScreen<AcidRainTitleScreen>();
            Press(Keys.Enter);
            WaitForScreen<HeroDefinedScreen>();
        }

        /// <summary>
        /// Leaves only the main menu and its background, as the hero screen does.
        /// </summary>
        internal MainMenuScreen ToMainMenu(bool trial = true)
        {
            ShowOnly(trial, new BackgroundScreen(), new MainMenuScreen());
            return WaitForScreen<MainMenuScreen>();
        }

        /// <summary>
        /// Moves down the top menu to an entry and selects it.
        /// </summary>
        public void ChooseEntry(int index)
        {
            for (int i = 0; i < index; i++)
                Press(Keys.Down);
            Press(Keys.Enter);
        }

        public void Dispose()
        {
            try
            {
                Do(() => Game.Dispose());
            }
            finally
            {
                work.CompleteAdding();
                if (Directory.Exists(SaveFolder))
                    Directory.Delete(SaveFolder, true);
            }
        }
    }

    [CollectionDefinition("Game")]
    public class GameCollection : ICollectionFixture<GameDriver>
    {
    }
}
