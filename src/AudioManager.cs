#region Using Statements
using System.IO;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
#endregion

namespace AcidRainHeroes
{
    /// <summary>
    /// Plays the game's XACT cues. The screen manager creates it, adds it to the game's
    /// components and registers it as a service; other classes get it from the services. Each
    /// volume call sets one XACT category, so it changes every cue in that category, the ones
    /// already playing included.
    /// </summary>
    public class AudioManager : GameComponent
    {
        #region Fields
        AudioEngine audioEngine;
        WaveBank waveBank;
        SoundBank soundBank;

        AudioCategory musicCategory;
        AudioCategory volumeCategory;
        AudioCategory riverCategory;
        AudioCategory river2Category;
        AudioCategory chasingPlayerCategory;
        AudioCategory acidRainCategory;
        AudioCategory burningTreeCategory;
        #endregion

        #region Initialization
        /// <summary>
        /// Loads the XACT project from the Audio folder under the content root. The banks are
        /// read here rather than in Initialize because the screen manager asks for a cue as soon
        /// as this object exists.
        /// </summary>
        public AudioManager(Game game, ContentManager content)
            : base(game)
        {
            string audioFolder = Path.Combine(content.RootDirectory, "Audio");

            audioEngine = new AudioEngine(Path.Combine(audioFolder, "AcidRainHeroes.xgs"));
            waveBank = new WaveBank(audioEngine, Path.Combine(audioFolder, "AcidRainHeroes.xwb"));
            soundBank = new SoundBank(audioEngine, Path.Combine(audioFolder, "AcidRainHeroes.xsb"));

            musicCategory = audioEngine.GetCategory("Music");
            volumeCategory = audioEngine.GetCategory("Volume");
            riverCategory = audioEngine.GetCategory("River");
            river2Category = audioEngine.GetCategory("River2");
            chasingPlayerCategory = audioEngine.GetCategory("ChasingPlayer");
            acidRainCategory = audioEngine.GetCategory("AcidRain");
            burningTreeCategory = audioEngine.GetCategory("BurningTree");
        }
        #endregion

        #region Update
        /// <summary>
        /// The audio engine must be updated once a frame; this is what ends finished cues.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            audioEngine.Update();

            base.Update(gameTime);
        }
        #endregion

        #region Cues
        /// <summary>
        /// Returns a new cue that has not been played. The caller plays, stops and disposes it.
        /// </summary>
        public Cue GetCue(string cueName)
        {
            return soundBank.GetCue(cueName);
        }

        /// <summary>
        /// Plays a cue once and forgets it.
        /// </summary>
        public void PlaySound(string cueName)
        {
            soundBank.PlayCue(cueName);
        }
        #endregion

        #region Volume
        /// <summary>
        /// Sets the volume of the "Music" category: the menu theme.
        /// </summary>
        public void musicVolume(float volume)
        {
            musicCategory.SetVolume(volume);
        }

        /// <summary>
        /// Sets the volume of the "Volume" category: the treasure chest's sounds and the bug
        /// explosion.
        /// </summary>
        public void Volume(float volume)
        {
            volumeCategory.SetVolume(volume);
        }

        /// <summary>
        /// Sets the volume of the "River" category: player 1's river, outside or in the cave.
        /// </summary>
        public void RiverVolume(float volume)
        {
            riverCategory.SetVolume(volume);
        }

        /// <summary>
        /// Sets the volume of the "River2" category: player 2's river, outside or in the cave.
        /// </summary>
        public void RiverVolume2(float volume)
        {
            river2Category.SetVolume(volume);
        }

        /// <summary>
        /// Sets the volume of the "ChasingPlayer" category: the chase theme.
        /// </summary>
        public void ChasingPlayerVol(float volume)
        {
            chasingPlayerCategory.SetVolume(volume);
        }

        /// <summary>
        /// Sets the volume of the "AcidRain" category: the acid rain splashes.
        /// </summary>
        public void AcidRainVolume(float volume)
        {
            acidRainCategory.SetVolume(volume);
        }

        /// <summary>
        /// Sets the volume of the "BurningTree" category: the burning tree.
        /// </summary>
        public void BurningTreeVolume(float volume)
        {
            burningTreeCategory.SetVolume(volume);
        }
        #endregion
    }
}
