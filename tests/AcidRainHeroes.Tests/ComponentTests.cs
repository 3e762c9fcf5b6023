/*
 * Tests for three game components, each driven through the shared GameDriver: the audio manager's
 * cues and its per-category volume calls, the particle system's lifetime and its response to the
 * camera, and the rumble timer. The sound and particle checks run inside game.Do, so they touch
 * the game and its graphics device on the game's own thread. The rumble test calls Update directly
 * on a new Vibrator. Particles are judged by drawing them into an offscreen target and reading
 * back the alpha of chosen pixels, while volumes and the rumble timer are read from private fields
 * by reflection.
 */
using System;
using System.Reflection;
using AcidRainHeroes;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace AcidRainHeroes.Tests
{
    /// <summary>
    /// The game components the screens build on: sound, particles and rumble.
    /// </summary>
    [Collection("Game")]
    public class ComponentTests
    {
        readonly GameDriver game;

        public ComponentTests(GameDriver game)
        {
            this.game = game;
        }

        /// <summary>
        /// Reads the named private AudioCategory field of the manager by reflection. A field name
        /// that does not exist makes GetField return null, and the call then fails with a
        /// NullReferenceException instead of a failed assertion.
        /// </summary>
        static float CategoryVolume(AudioManager audio, string field)
        {
            object category = typeof(AudioManager).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(audio);
            // MonoGame keeps a category's volume in a one-element array its copies share.
            return ((float[])typeof(AudioCategory).GetField("_volume", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(category))[0];
        }

        [Fact]
        public void ACueFromTheAudioManagerPlaysAndEachVolumeCallReachesItsCategory()
        {
            game.Do(() =>
            {
                AudioManager audio = (AudioManager)game.Game.Services.GetService(typeof(AudioManager));

                Cue river = audio.GetCue("River");
                Assert.False(river.IsPlaying);
                river.Play();
                // The cue is checked only after a frame has run, so the audio update has had its
                // turn.
                game.Game.RunOneFrame();
                Assert.True(river.IsPlaying);
                river.Stop(AudioStopOptions.Immediate);
                river.Dispose();

                // Each pair ties a volume method to the private field of the category it should
                // set.
                var calls = new (Action<float> call, string category)[]
                {
                    (audio.musicVolume, "musicCategory"), (audio.Volume, "volumeCategory"),
                    (audio.RiverVolume, "riverCategory"), (audio.RiverVolume2, "river2Category"),
                    (audio.ChasingPlayerVol, "chasingPlayerCategory"), (audio.AcidRainVolume, "acidRainCategory"),
                    (audio.BurningTreeVolume, "burningTreeCategory"),
                };
                // Every call gets its own value, from 0.1 to 0.7. All calls are made before any
                // check, so a call that sets the wrong category, or overwrites an earlier one,
                // fails the matching check.
                for (int i = 0; i < calls.Length; i++)
                {
                    calls[i].call(0.1f * (i + 1));
                }
                for (int i = 0; i < calls.Length; i++)
                {
                    // The precision of 3 compares to three decimal places, which absorbs float
                    // rounding in 0.1f * (i + 1).
                    Assert.Equal(0.1f * (i + 1), CategoryVolume(audio, calls[i].category), 3);
                }
                // Every test in the collection shares this game, so music is put back to full
                // volume.
                audio.musicVolume(1f);
            });
        }

        /// <summary>
        /// Draws a particle system into a window-sized target and returns its pixels.
        /// </summary>
        Color[] DrawParticles(GenericParticleClass particles)
        {
            // The target matches the 1280x720 window, so a particle's position is its pixel. Pixel
            // (x, y) is at index y * 1280 + x.
            using (RenderTarget2D target = new RenderTarget2D(game.Game.GraphicsDevice, 1280, 720))
            {
                game.Game.GraphicsDevice.SetRenderTarget(target);
                game.Game.GraphicsDevice.Clear(Color.Transparent);
                particles.Draw(new GameTime());
                // Drawing goes back to the back buffer before the target's pixels are read.
                game.Game.GraphicsDevice.SetRenderTarget(null);
                Color[] pixels = new Color[1280 * 720];
                target.GetData(pixels);
                return pixels;
            }
        }

        /// <summary>
        /// The only argument that varies is nonParallax, which the camera test sets to choose
        /// between world and screen particles.
        /// </summary>
        static GenericParticleClass WhiteDot(Game game, bool nonParallax)
        {
            // One still, square particle of the white blank texture, 20 pixels wide, living 1 s.
            return new GenericParticleClass(game, 1, "MenuGraphics/blank", 0, 0, 0, 0, 1f, 1f, 20f, 20f, 1, 1, 0, 0,
                SpriteBlendMode.AlphaBlend, nonParallax, 255, true, 0, 0, false, 0, 0, 0, 0, false);
        }

        /// <summary>
        /// Only the elapsed time is set, and the total time stays zero.
        /// </summary>
        static GameTime Step(float seconds)
        {
            return new GameTime(TimeSpan.Zero, TimeSpan.FromSeconds(seconds));
        }

        [Fact]
        public void ParticlesAreBornWhereAddedAndExpireAtTheEndOfTheirLife()
        {
            game.Do(() =>
            {
                GenericParticleClass particles = WhiteDot(game.Game, false);
                game.Game.Components.Add(particles);
                try
                {
                    particles.AddParticles(new Vector2(200, 300));
                    particles.Update(Step(0.5f));
                    Color[] pixels = DrawParticles(particles);
                    // After 0.5 s of the 1 s life, the dot's pixel is nearly opaque. A point 40
                    // pixels to the right lies outside the 20-pixel dot and stays clear.
                    Assert.True(pixels[300 * 1280 + 200].A > 200);
                    Assert.Equal(0, pixels[300 * 1280 + 240].A);

                    // The steps add up to 0.5 + 0.6 = 1.1 s, which is past the 1 s life, so the
                    // particle is gone.
                    particles.Update(Step(0.6f));
                    pixels = DrawParticles(particles);
                    Assert.Equal(0, pixels[300 * 1280 + 200].A);
                }
                finally
                {
                    game.Game.Components.Remove(particles);
                }
            });
        }

        [Fact]
        public void WorldParticlesFollowTheCameraAndScreenParticlesDoNot()
        {
            game.Do(() =>
            {
                Matrix transform = ScreenManager.Camera.Transform;
                // With the camera moved by -100 in x, a particle added at x 300 that follows the
                // camera is drawn at x 200.
                ScreenManager.Camera.Transform = Matrix.CreateTranslation(-100, 0, 0);
                GenericParticleClass world = WhiteDot(game.Game, true);
                GenericParticleClass screen = WhiteDot(game.Game, false);
                game.Game.Components.Add(world);
                game.Game.Components.Add(screen);
                try
                {
                    world.AddParticles(new Vector2(300, 300));
                    screen.AddParticles(new Vector2(300, 300));
                    world.Update(Step(0.5f));
                    screen.Update(Step(0.5f));

                    Color[] pixels = DrawParticles(world);
                    // The world particle (nonParallax true) moved with the camera. The screen
                    // particle below stays at x 300.
                    Assert.True(pixels[300 * 1280 + 200].A > 200);
                    Assert.Equal(0, pixels[300 * 1280 + 300].A);

                    pixels = DrawParticles(screen);
                    Assert.True(pixels[300 * 1280 + 300].A > 200);
                    Assert.Equal(0, pixels[300 * 1280 + 200].A);
                }
                finally
                {
                    // The camera and the component list are shared with later tests, so they are
                    // restored even when an assertion fails.
                    ScreenManager.Camera.Transform = transform;
                    game.Game.Components.Remove(world);
                    game.Game.Components.Remove(screen);
                }
            });
        }

        [Fact]
        public void RumbleStopsWhenItsTimeHasPassed()
        {
            // This test does not use game.Do, and the Vibrator is not added to the game's
            // components. Its Update is called by hand.
            Vibrator vibrator = new Vibrator(game.Game);
            FieldInfo timeLeft = typeof(Vibrator).GetField("timeLeft", BindingFlags.NonPublic | BindingFlags.Instance);

            // The test expects time left after 0.2 s and exactly zero after 0.2 + 0.15 = 0.35 s.
            // So it reads 300 as milliseconds and requires the remaining time to be held at zero
            // rather than going negative.
            vibrator.RumblePad(PlayerIndex.One, 300, 1f, 1f);
            vibrator.Update(Step(0.2f));
            Assert.True((float)timeLeft.GetValue(vibrator) > 0);

            vibrator.Update(Step(0.15f));
            Assert.Equal(0f, (float)timeLeft.GetValue(vibrator));
        }
    }
}
