/*
 * Checks that every asset the game's source code names can actually be loaded.
 * AssetsNamedInTheSource walks up from the test's output folder to the folder holding
 * src/AcidRainHeroes.csproj. It scans each .cs file in src with three regular expressions and
 * yields name and type pairs. The test removes duplicates and checks that the list looks complete.
 * It then loads each asset on the game thread through a fresh ContentManager and collects the
 * failures, so all of them are reported at once.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Xunit;

namespace AcidRainHeroes.Tests
{
    [Collection("Game")]
    public class ContentTests
    {
        readonly GameDriver game;

        public ContentTests(GameDriver game)
        {
            this.game = game;
        }

        /// <summary>
        /// Every asset name the source loads, with its type: content.Load&lt;T&gt;, the animated
        /// textures' Load(content, name, ...) and the particle systems' texture names.
        /// </summary>
        static IEnumerable<(string name, Type type)> AssetsNamedInTheSource()
        {
            string dir = AppContext.BaseDirectory;
            // If the project file is never found, GetDirectoryName eventually returns null and
            // Path.Combine throws.
            while (!File.Exists(Path.Combine(dir, "src", "AcidRainHeroes.csproj")))
                dir = Path.GetDirectoryName(dir);

            Assembly xna = typeof(Texture2D).Assembly;
            foreach (string file in Directory.GetFiles(Path.Combine(dir, "src"), "*.cs"))
            {
                string text = File.ReadAllText(file);
                // For Load<Texture2D>("a/b"), group 1 is Texture2D and group 2 is a/b. Single
                // throws unless exactly one public type in MonoGame's assembly has that name.
                foreach (Match m in Regex.Matches(text, @"Load\s*<\s*(\w+)\s*>\s*\(\s*""([^""]+)"""))
                    yield return (m.Groups[2].Value, xna.GetTypes().Single(t => t.Name == m.Groups[1].Value && t.IsPublic));
                // This matches calls shaped like x.Load(content, "name", ...), and every match is
                // taken as a Texture2D.
                foreach (Match m in Regex.Matches(text, @"\.Load\(\s*[\w.]+\s*,\s*""([^""]+)"""))
                    yield return (m.Groups[1].Value, typeof(Texture2D));
                // The texture name is the constructor's third argument, as in "MenuGraphics/blank"
                // for the white dot in ComponentTests.
                foreach (Match m in Regex.Matches(text, @"new\s+GenericParticleClass\(\s*[\w.]+\s*,\s*[^,]+,\s*""([^""]+)"""))
                    yield return (m.Groups[1].Value, typeof(Texture2D));
            }
        }

        [Fact]
        public void EveryAssetTheSourceNamesLoadsThroughTheGamesContentManager()
        {
            // Distinct compares the tuples by value, so the same name with the same type is loaded
            // once.
            var assets = AssetsNamedInTheSource().Distinct().ToList();
            // These floors make the test fail if the regular expressions stop matching, rather
            // than pass on an empty list.
            Assert.True(assets.Count > 500);
            Assert.Contains(assets, a => a.type == typeof(SpriteFont));
            Assert.Contains(assets, a => a.type == typeof(SoundEffect));
            Assert.Contains(assets, a => a.type == typeof(Effect));

            List<string> failures = new List<string>();
            game.Do(() =>
            {
                // This is the generic Load<T>(string), made concrete for each asset's type when it
                // is called.
                MethodInfo load = typeof(ContentManager).GetMethod("Load");
                foreach (var asset in assets)
                {
                    // A manager for each, since a manager's cache would answer a name that
                    // differs from one loaded before only by case (smoke and Smoke).
                    using (ContentManager content = new ContentManager(game.Game.Services, "Content"))
                    {
                        try
                        {
                            load.MakeGenericMethod(asset.type).Invoke(content, new object[] { asset.name });
                        }
                        catch (TargetInvocationException e)
                        {
                            // Invoke wraps the loader's exception in a TargetInvocationException,
                            // so the inner message is the one recorded.
                            failures.Add(asset.name + ": " + e.InnerException.Message);
                        }
                    }
                }
            });
            // Failures are collected and checked here, so one run lists every asset that failed to
            // load.
            Assert.Empty(failures);
        }
    }
}
