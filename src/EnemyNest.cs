/*
 * Runs one enemy nest. The nest stays idle until either player comes within 300 units. It then
 * plays its opening animation and fires a one-time explosion sound and effect as that animation
 * ends. After that it releases its enemies into caveEnemyList one at a time until its count runs
 * out. The constructor pulls the SpriteBatch, ContentManager and AudioManager from the game's
 * services and loads content at once, so those services must be registered before a nest is built.
 * UpdateEnemyNest drives this each frame, and DrawEnemyNest renders the nest and its shadow.
 */
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
namespace AcidRainHeroes
{
    public class EnemyNest
    {
        Game game;
        SpriteBatch spriteBatch;
        ContentManager content;
        AudioManager audioManager;
        Texture2D caveObjectsSheet;
        ActorManager actorManager;

        public bool EndLessNest;

        public AnimatedTexture enemyNestAnime;
        public Rectangle enemyNestCollisionRect;
        private bool enemyNestActive;
        private bool enemyNestEmpty;
        public Vector2 enemyNestPos;
        private int numOfEnemies;
        public string enemyNestType;
        /// <summary>
        /// Enemies spawned by this nest collect here; this class only adds to the list and never
        /// updates, draws or removes them.
        /// </summary>
        public List<EnemyNestEnemy> caveEnemyList = new List<EnemyNestEnemy>();
        /// <summary>
        /// Seconds since the last spawn; MakeRoaches and MakeSpiders add to it and set it back to
        /// zero when an enemy is made.
        /// </summary>
        float makeEnemyDelay;

        /// <summary>
        /// Guards PlayExplosionSnd so the explosion sound and effect happen once, even though the
        /// paused animation keeps the countdown condition true on every later frame.
        /// </summary>
        public bool playEnemyNestExplodeSND = true;

        public EnemyNest(Game game, string enemyNestType, Vector2 enemyNestPos, int numOfEnemies, ActorManager actorManager, bool EndLessNest)
        {
            this.game = game;
            this.enemyNestType = enemyNestType;
            this.enemyNestPos = enemyNestPos;
            this.numOfEnemies = numOfEnemies;
            this.actorManager = actorManager;
            this.EndLessNest = EndLessNest;
            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            content = (ContentManager)game.Services.GetService(typeof(ContentManager));
            audioManager = (AudioManager)game.Services.GetService(typeof(AudioManager));
            // Content loads here, so the animation and collision rectangle exist as soon as the
            // nest is built.
            LoadContent();
        }

        public void LoadContent()
        {
            //---------Animated Texture Setup--------//
            float rotation = 0.0f;
            float scale = 1.0f;

            Vector2 roachNestVelocity = new Vector2(128, 102);
            Vector2 spiderNestVelocity = new Vector2(64, 42);

            caveObjectsSheet = content.Load<Texture2D>("Background/Cave/CaveObjectsSheet");

            // Only these two type strings create enemyNestAnime, and the rectangle below reads it,
            // so enemyNestType must be one of them.
            switch (enemyNestType)
            {
                case "RoachNest":
                    enemyNestAnime = new AnimatedTexture(roachNestVelocity, rotation, scale);
                    enemyNestAnime.Load(content, "Background/Cave/RoachNest", 24, 20, 256, 204);
                    break;
                case "SpiderNest":
                    enemyNestAnime = new AnimatedTexture(spiderNestVelocity, rotation, scale);
                    enemyNestAnime.Load(content, "Background/Cave/SpiderNest", 24, 20, 128, 84);
                    break;
            }

            // Collision box is a thin strip near the nest's base: with xfactor 256, yfactor 204
            // and enemyNestPos (1000, 500), it starts at (887, 540) and is 221 wide and 34 tall.
            enemyNestCollisionRect = new Rectangle((int)enemyNestPos.X - enemyNestAnime.xfactor / 2 + 15, (int)enemyNestPos.Y + 40,
                                                enemyNestAnime.xfactor - 35, enemyNestAnime.yfactor / 6);
        }

        public void UpdateEnemyNest(GameTime gameTime)
        {
            float elapsed = (float)gameTime.ElapsedGameTime.TotalSeconds;
            float distanceToPlayer = Vector2.Distance(Player.PlayerPos, enemyNestPos);

            // Activation latches: nothing in this class sets enemyNestActive back to false, so
            // walking away after triggering does not stop the nest.
            if (distanceToPlayer < 300f)
            {
                enemyNestActive = true;
            }

            if (StaticGameVariables.Is2Player)
            {
                float distanceToPlayer2 = Vector2.Distance(Player2.PlayerPos, enemyNestPos);
                if (distanceToPlayer2 < 300f)
                {
                    enemyNestActive = true;
                }
            }

            if (enemyNestActive && !enemyNestEmpty)
            {
                // Checked before UpdateFrame advances the countdown, so the warning plays on a
                // frame where the countdown still reads 24.
                if (enemyNestAnime.FrameCountDown == 24)
                {
                    audioManager.PlaySound("BugsIncoming");
                } 
                enemyNestAnime.UpdateFrame(elapsed);

                // Once the countdown reaches 1 the animation is paused, so this branch runs again
                // on every later frame. That repetition lets the spawn methods build up time and
                // release one enemy per delay.
                if (enemyNestAnime.FrameCountDown <= 1)
                {
                    enemyNestAnime.Pause();
                    PlayExplosionSnd();

                    // When the count reaches zero, the next frame marks the nest empty, which
                    // stops this whole block. A nest built with zero or fewer enemies empties on
                    // its first pass here without spawning.
                    if (numOfEnemies > 0)
                    {
                        switch (enemyNestType)
                        {
                            // Both position arguments are the nest position, so enemies start at
                            // the nest and wander around it.
                            case "RoachNest": MakeRoaches(elapsed, enemyNestPos, enemyNestPos); break;
                            case "SpiderNest": MakeSpiders(elapsed, enemyNestPos, enemyNestPos); break;
                        }
                    }
                    else
                    {
                        enemyNestEmpty = true;
                    }
                }
            }
        }

        public void DrawEnemyNest(GameTime gameTime)
        {
            // Shadow copy comes first, offset 10 right and 10 up in translucent black, so the nest
            // drawn next covers it.
            enemyNestAnime.DrawFrame(spriteBatch, new Vector2(enemyNestPos.X + 10, enemyNestPos.Y - 10), new Color(0, 0, 0, 80), 0, 1f, SpriteEffects.None, 0);
            enemyNestAnime.DrawFrame(spriteBatch, enemyNestPos, Color.White, 0, 1f, SpriteEffects.None, 0);

            if (enemyNestType == "SpiderNest")
            {
                // Spider nests get an extra overlay cut from the cave objects sheet, placed so
                // that point (220, 165) of that region lands on the nest position.
                spriteBatch.Draw(caveObjectsSheet, enemyNestPos, new Rectangle(681, 397, 343, 294), 
                    Color.White, 0, new Vector2(220, 165), 1f, SpriteEffects.None,0);
            }
        }

        private void PlayExplosionSnd()
        {
            if (playEnemyNestExplodeSND)
            {
                switch (enemyNestType)
                {
                    case "RoachNest": 
                    audioManager.PlaySound("EnemyNestExplode");
                    actorManager.UpdateRoachNestExplosion(enemyNestPos);
                    playEnemyNestExplodeSND = false; 
                    break;
                    case "SpiderNest": 
                    audioManager.PlaySound("EnemyNestExplode");
                    actorManager.UpdateSpiderNestExplosion(enemyNestPos); 
                    playEnemyNestExplodeSND = false; 
                    break;
                }
            }
        }
        /// <summary>
        /// A new threshold between 0.1 and 0.5 seconds is drawn on every call, so the spawn
        /// interval varies. At 60 frames per second the delay grows by about 0.0167 per frame.
        /// After 12 frames it is about 0.2, and an enemy appears on that frame only if the fresh
        /// threshold is below 0.2.
        /// </summary>
        public void MakeRoaches(float elapsed, Vector2 startPos, Vector2 wanderFocusPoint)
        {
            makeEnemyDelay += elapsed;
            float wanderArea = 400f;
            float interceptDistance = 60f;
            float collisionDistance = 15f;

            string enemyID = "Cockroach";
            float vel = Engine.RandomBetween(2f, 7f);
            float waitToWander = Engine.RandomBetween(0.1f, 0.5f);
            float enemyLife = Engine.RandomBetween(400f, 2000f);

            if (makeEnemyDelay > Engine.RandomBetween(0.1f, 0.5f))
            {
                caveEnemyList.Add(new EnemyNestEnemy(game, actorManager, enemyID, startPos, wanderFocusPoint, wanderArea,
                    vel, waitToWander, enemyLife, interceptDistance, collisionDistance));
                numOfEnemies -= 1;
                makeEnemyDelay = 0f;
            }
        }
        /// <summary>
        /// Same spawning rule as MakeRoaches, creating enemies with the Spider ID.
        /// </summary>
        public void MakeSpiders(float elapsed, Vector2 startPos, Vector2 wanderFocusPoint)
        {
            makeEnemyDelay += elapsed;
            float wanderArea = 400f;
            float interceptDistance = 60f;
            float collisionDistance = 15f;

            string enemyID = "Spider";
            float vel = Engine.RandomBetween(2f, 7f);
            float waitToWander = Engine.RandomBetween(0.1f, 0.5f);
            float enemyLife = Engine.RandomBetween(400f, 2000f);

            if (makeEnemyDelay > Engine.RandomBetween(0.1f, 0.5f))
            {
                caveEnemyList.Add(new EnemyNestEnemy(game, actorManager, enemyID, startPos, wanderFocusPoint, wanderArea,
                    vel, waitToWander, enemyLife, interceptDistance, collisionDistance));
                numOfEnemies -= 1;
                makeEnemyDelay = 0f;
            }
        }

        /// <summary>
        /// Rewinds the nest animation and plays it again; it does not clear enemyNestActive,
        /// enemyNestEmpty or the explosion flag.
        /// </summary>
        private void EnemyNestReset()
        {
            enemyNestAnime.Reset();
            enemyNestAnime.Play();
        }
    }
}
