/*
 * Builds and draws the scenery that sits in front of the players: random rocks, a fixed pool of
 * trees that can burn, a cabin, the top part of the volcano, and in the cave map the cave rocks
 * plus a darkness and light-beam overlay. The constructor sizes the arrays and takes the sprite
 * batch, content manager and audio manager from the game's services. LoadContent loads the sheets,
 * creates three particle emitters that run as their own components, and lays everything out at
 * random. TreesReset repeats the tree layout. Each Update either sets the cave darkness or runs
 * tree burning, volcano smoke and cabin pushback, and Draw renders the scene once per active
 * viewport.
 */
#region Using Statements
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Input;
#endregion

namespace AcidRainHeroes
{
    /// <summary>
    /// This is a game component that draws the scenery in front of the players.
    /// </summary>
    public class FrontOfPlayer : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// Taken from the game's services in the constructor and shared with other components, so
        /// Begin/End pairs here must not overlap another component's batch.
        /// </summary>
        SpriteBatch spriteBatch;
        ContentManager content;
        AudioManager audioManager;

        Texture2D mapObjectsSheet, caveObjectsSheet, testRect;

        /// <summary>
        /// Read once in the constructor to size frontObjects; changing it afterwards does not
        /// resize the array.
        /// </summary>
        public int numFrontObjects = 30;
        /// <summary>
        /// One rock on the overworld: SourceRect picks its region of the map sheet, Position is its
        /// top-left in world space, and CollisionRect is a band across its lower part.
        /// </summary>
        public struct MapObject
        {
            public Rectangle SourceRect;
            public Rectangle CollisionRect;
            public Vector2 Position;
            public SpriteEffects Flip;
        }
        public MapObject[] frontObjects;

        Vector2 cabinPos;
        /// <summary>
        /// Both cabin rectangles are static so other classes can read them without an instance;
        /// they are set in LoadContent from cabinPos.
        /// </summary>
        public static Rectangle cabinCollisionRect;
        /// <summary>
        /// Smaller than cabinCollisionRect and used by Update to push players out; its bottom (320
        /// + 412 = 732) lines up with the bottom of cabinCollisionRect (100 + 632 = 732).
        /// </summary>
        public static Rectangle cabinPlayerCollisionRect;


        /// <summary>
        /// Sizes the static Trees array in the constructor.
        /// </summary>
        int numOfTrees = 200;
        /// <summary>
        /// Per-tree state. TreeRect is the world rectangle the tree is drawn into,
        /// CanopyCollisionRect and ShelterRect are sub-rectangles derived from it, TreeBurnTime
        /// counts Update frames down to zero while TreeIsBurning is set, and BurnTreeType 1 picks
        /// the burnt art that has no separate trunk.
        /// </summary>
        public struct TreesStruct
        {
            public Texture2D TreeTexture;
            public float TreeWidth;
            public float TreeHeight;
            public Rectangle TreeSourceRect;

            public Texture2D TrunkTexture;
            public float TrunkWidth;
            public float TrunkHeight;
            public Rectangle TrunkSourceRect;
            public bool TrunkShadow;

            public Rectangle TreeRect;
            public Rectangle CanopyCollisionRect;
            public bool TreeCollision;
            public Rectangle ShelterRect;

            public bool TreeIsBurning;
            public int TreeBurnTime;
            public int BurnTreeType;
        }
        /// <summary>
        /// Static, so the one tree layout is shared by every user of this class, and a new instance
        /// replaces it.
        /// </summary>
        public static TreesStruct[] Trees;
        /// <summary>
        /// Burnt-tree regions and sizes, filled in LoadContent and copied into a tree by Update
        /// when its burn time reaches zero.
        /// </summary>
        Rectangle burntTree2SourceRect;
        float burntTree2TopWidth;
        float burntTree2TopHeight;
        Rectangle burntTree2TrunkSourceRect;
        float burntTree2TrunkWidth;
        float burntTree2TrunkHeight;
        Rectangle burntTree6SourceRect;
        float burntTree6Width;
        float burntTree6Height;


        public FrontOfPlayer(Microsoft.Xna.Framework.Game game)
            : base(game)
        {
            Trees = new TreesStruct[numOfTrees];
            
            frontObjects = new MapObject[numFrontObjects];
            // numCaveObjects is declared further down, but field initializers run before the
            // constructor body, so this array gets its 10 entries.
            caveObjects = new CaveObject[numCaveObjects];
            
            // Services are looked up only here, so they have to be registered before this
            // component is constructed; a missing service leaves the field null.
            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            content = (ContentManager)game.Services.GetService(typeof(ContentManager));

            audioManager = ((AudioManager)game.Services.GetService(typeof(AudioManager)));
        }
        public override void Initialize()
        {
            base.Initialize();
        }
        protected override void LoadContent()
        {
            testRect = content.Load<Texture2D>("Background/Map/WorldRectangle");

            mapObjectsSheet = content.Load<Texture2D>("Background/Map/MapObjectsSheet");
            caveObjectsSheet = content.Load<Texture2D>("Background/Cave/CaveObjectsSheet");
            blankTexture = content.Load<Texture2D>("MenuGraphics/blank");

            // The cave entrance glow is a 944x928 region with its origin at the middle of its left
            // edge (0, 464), so that point is placed at (80, 2140).
            caveEntranceLightSource = new Rectangle(1024, 0, 944, 928);
            caveEntranceLightOrigin = new Vector2(0, 464);
            caveEntranceLightPos = new Vector2(80, 2140);

            volcanoSmoke = new GenericParticleClass(Game, 5, "Particle Textures/rockcontrail256Smokey", 200, 400, 0f, 0f, 0.2f, 5f, 0.8f, 3.0f, 1, 3, -0.78f, 0.78f, SpriteBlendMode.AlphaBlend, true, 100, true, 85, 95, true, 0f, 0f, 10f, 50f, true);
            // Each emitter is added to Game.Components so it runs its own Update and Draw; this
            // component only hands it positions through AddParticles.
            Game.Components.Add(volcanoSmoke);

            burnTreeParticles = new GenericParticleClass(Game, 10, "Particle Textures/Fire", 10, 100, 0f, 0f, 0.3f, 3f, 0.6f, 1.5f, 2, 6, -2.0f, 2.0f, SpriteBlendMode.AlphaBlend, true, 20, true, 80, 100, false, 0f, 0f, 0f, 0f, true);
            Game.Components.Add(burnTreeParticles);
            smokeParticles = new GenericParticleClass(Game, 10, "Particle Textures/smoke", 90, 200, 0f, 0f, 1.0f, 4f, 0.6f, 2.5f, 1, 3, -0.78f, 0.78f, SpriteBlendMode.AlphaBlend, true, 100, true, 80, 100, true, 0f, 0f, 10f, 50f, true);
            Game.Components.Add(smokeParticles);


            /// Map objects.
            for (int i = 0; i < frontObjects.Length; i++)
            {
                frontObjects[i].Flip = SpriteEffects.None;
                // Next(2) yields 0 or 1, choosing one of the two rock regions.
                int rand = Engine.Random.Next(2);
                switch (rand)
                {
                    case 0:
                        {
                            frontObjects[i].SourceRect = new Rectangle(769, 142, 255, 108);
                            break;
                        }
                    case 1:
                        {
                            frontObjects[i].SourceRect = new Rectangle(769, 255, 255, 100);
                            break;
                        }
                }
                // Random.Next's upper bound is exclusive, so for a 255-wide rock X runs from 1600
                // up to TotalMapWidth - 1456, keeping rocks off the left 1600 pixels and the right
                // edge; Next throws if the map is too small for min to stay below max.
                frontObjects[i].Position = new Vector2(Engine.Random.Next(1600, Terrain.TotalMapWidth - frontObjects[i].SourceRect.Width - 1200), Engine.Random.Next(300, Terrain.TotalMapHeight - frontObjects[i].SourceRect.Height - 300));
                // The collision band starts 65 pixels below the rock's top and is 80 pixels
                // shorter, so a 108-tall rock gets a 28-tall band from Y + 65 to Y + 93.
                frontObjects[i].CollisionRect = new Rectangle((int)frontObjects[i].Position.X, (int)frontObjects[i].Position.Y + 65, frontObjects[i].SourceRect.Width, frontObjects[i].SourceRect.Height - 80);

                if (frontObjects[i].CollisionRect.Intersects(Terrain.VolcanoRect))
                {
                    // A rock overlapping the volcano stays in the array but gets a zero-sized
                    // source region; its CollisionRect keeps its value.
                    frontObjects[i].SourceRect = new Rectangle(0, 0, 0, 0);
                }
            }

            burntTree2SourceRect = new Rectangle(1024, 720, 264, 230);
            burntTree2TopWidth = 264;
            burntTree2TopHeight = 232;
            burntTree2TrunkSourceRect = new Rectangle(1287, 719, 32, 112);
            burntTree2TrunkWidth = 32;
            burntTree2TrunkHeight = 112;
            burntTree6SourceRect = new Rectangle(1652, 360, 256, 420);
            burntTree6Width = 256;
            burntTree6Height = 420;

            for (int i = 0; i < Trees.Length; i++)
            {
                Trees[i].TreeIsBurning = false;
                // Burn time is counted in Update frames, so a lit tree burns for 200 updates
                // before its art is swapped.
                Trees[i].TreeBurnTime = 200;
                Trees[i].TrunkShadow = false;
                Trees[i].BurnTreeType = 0;

                // Four tree types; type 2 sets TrunkShadow and type 3 has no trunk art and uses
                // BurnTreeType 1.
                int rand = Engine.Random.Next(4);
                switch (rand)
                {
                    case 0:
                        {
                            Trees[i].TreeSourceRect = new Rectangle(1024, 0, 256, 360);
                            Trees[i].TreeWidth = 256;
                            Trees[i].TreeHeight = 360;
                            Trees[i].TrunkSourceRect = new Rectangle(1280, 0, 176, 304);
                            Trees[i].TrunkWidth = 176;
                            Trees[i].TrunkHeight = 304;
                            break;
                        }
                    case 1:
                        {
                            Trees[i].TreeSourceRect = new Rectangle(1456, 0, 256, 328);
                            Trees[i].TreeWidth = 256;
                            Trees[i].TreeHeight = 328;
                            Trees[i].TrunkSourceRect = new Rectangle(1712, 0, 92, 168);
                            Trees[i].TrunkWidth = 92;
                            Trees[i].TrunkHeight = 168;
                            break;
                        }
                    case 2:
                        {
                            Trees[i].TreeSourceRect = new Rectangle(1024, 360, 372, 360);
                            Trees[i].TreeWidth = 372;
                            Trees[i].TreeHeight = 360;

                            Trees[i].TrunkSourceRect = new Rectangle(1803, 0, 84, 100);
                            Trees[i].TrunkWidth = 84;
                            Trees[i].TrunkHeight = 100;
                            Trees[i].TrunkShadow = true;
                            break;
                        }

                    case 3:
                        {
                            Trees[i].TreeSourceRect = new Rectangle(1396, 360, 256, 420);
                            Trees[i].TreeWidth = 256;
                            Trees[i].TreeHeight = 420;

                            // Type 3's trunk is a single pixel at (2046, 0), the same region used
                            // below for trees removed by the volcano.
                            Trees[i].TrunkSourceRect = new Rectangle(2046, 0, 1, 1);
                            Trees[i].TrunkWidth = 1;
                            Trees[i].TrunkHeight = 1;

                            Trees[i].BurnTreeType = 1;
                            break;
                        }
                }
                // Same placement rule as the rocks, but the top margin is 200 instead of 300.
                Trees[i].TreeRect = new Rectangle(Engine.Random.Next(1600, Terrain.TotalMapWidth - (int)Trees[i].TreeWidth - 1200), Engine.Random.Next(200, Terrain.TotalMapHeight - (int)Trees[i].TreeHeight - 300), (int)Trees[i].TreeWidth, (int)Trees[i].TreeHeight);
                // The shelter is a small box near the trunk base: for a 256x360 tree at (2000,
                // 1000) it is (2122, 1288) and 25x36, from 48% across, 80% down and 10% of each
                // size.
                Trees[i].ShelterRect = new Rectangle((int)(Trees[i].TreeRect.X + (Trees[i].TreeRect.Width * 0.48)), (int)(Trees[i].TreeRect.Y + (Trees[i].TreeRect.Height * 0.8)), (int)(Trees[i].TreeRect.Width * 0.1), (int)(Trees[i].TreeRect.Height * 0.1));
                // OldAcidRain picks a canopy covering the middle half (a 256x360 tree gets X+76,
                // Y+108, 128x180); otherwise it covers from 10% in to the right edge (X+25, Y+36,
                // 230x324).
                if (Engine.OldAcidRain)
                {
                    Trees[i].CanopyCollisionRect = new Rectangle((int)(Trees[i].TreeRect.X + (Trees[i].TreeRect.Width * 0.3)), (int)(Trees[i].TreeRect.Y + (Trees[i].TreeRect.Height * 0.3)), (int)(Trees[i].TreeRect.Width * 0.5), (int)(Trees[i].TreeRect.Height * 0.5));
                }
                else
                {
                    Trees[i].CanopyCollisionRect = new Rectangle((int)(Trees[i].TreeRect.X + (Trees[i].TreeRect.Width * 0.1)), (int)(Trees[i].TreeRect.Y + (Trees[i].TreeRect.Height * 0.1)), (int)(Trees[i].TreeRect.Width * 0.9), (int)(Trees[i].TreeRect.Height * 0.9));
                }
                Trees[i].TreeCollision = true;

                // Trees over the volcano are hidden: zero burn time keeps Update from treating
                // them as burning, and TreeRect becomes empty only after this test, while
                // CanopyCollisionRect and ShelterRect keep the values computed above.
                if (Trees[i].TreeRect.Intersects(Terrain.VolcanoRect))
                {
                    Trees[i].TreeSourceRect = new Rectangle(2046, 0, 1, 1);
                    Trees[i].TrunkSourceRect = new Rectangle(2046, 0, 1, 1);
                    Trees[i].TreeBurnTime = 0;
                    Trees[i].TreeCollision = false;
                    Trees[i].TreeRect = Rectangle.Empty;
                }
            }

            // The volcano texture is split 300 rows down; only the top part is drawn here, and the
            // bottom rectangle is used only for its height in DrawFrontOfPlayer.
            volcanoBottomSourceRect = new Rectangle(0, 300, Terrain.Volcano.Width, Terrain.Volcano.Height - 300);
            volcanoTopSourceRect = new Rectangle(0, 0, Terrain.Volcano.Width, 300);

            /// Cabin.
            cabinPos = new Vector2(7500, 0);
            cabinCollisionRect = new Rectangle((int)cabinPos.X + 20, (int)cabinPos.Y + 100, 750, 632);
            cabinPlayerCollisionRect = new Rectangle((int)cabinPos.X + 225, (int)cabinPos.Y + 320, 345, 412);


            /// Cave objects & collision rects.
            for (int i = 0; i < caveObjects.Length; i++)
            {
                caveObjects[i].Flip = SpriteEffects.None;
                // Cave rocks go anywhere in X 3960-5899 and Y 2790-3799, with no volcano or
                // overlap check.
                caveObjects[i].Position = new Vector2(Engine.Random.Next(3960, 5900), Engine.Random.Next(2790, 3800));
                switch (Engine.Random.Next(4))
                {
                    case 0:
                        {
                            caveObjects[i].SourceRect = new Rectangle(516, 0, 327, 378);
                            // Each cave rock's collision band covers its lower part; for this
                            // 378-tall rock it starts 270 pixels down, is 88 pixels tall and is
                            // shifted 10 pixels left.
                            caveObjects[i].CollisionRect = new Rectangle((int)caveObjects[i].Position.X - 10, (int)caveObjects[i].Position.Y + 270, caveObjects[i].SourceRect.Width, caveObjects[i].SourceRect.Height - 290);
                            break;
                        }
                    case 1:
                        {
                            caveObjects[i].SourceRect = new Rectangle(845, 0, 179, 168);
                            caveObjects[i].CollisionRect = new Rectangle((int)caveObjects[i].Position.X, (int)caveObjects[i].Position.Y + 100, caveObjects[i].SourceRect.Width, caveObjects[i].SourceRect.Height - 120);
                            break;
                        }
                    case 2:
                        {
                            caveObjects[i].SourceRect = new Rectangle(872, 169, 152, 151);
                            caveObjects[i].CollisionRect = new Rectangle((int)caveObjects[i].Position.X, (int)caveObjects[i].Position.Y + 100, caveObjects[i].SourceRect.Width, caveObjects[i].SourceRect.Height - 120);
                            break;
                        }
                    case 3:
                        {
                            caveObjects[i].SourceRect = new Rectangle(0, 820, 256, 204);
                            caveObjects[i].CollisionRect = new Rectangle((int)caveObjects[i].Position.X, (int)caveObjects[i].Position.Y + 130, caveObjects[i].SourceRect.Width, caveObjects[i].SourceRect.Height - 150);
                            break;
                        }
                }
            }
            base.LoadContent();
        }

        /// <summary>
        /// Re-rolls every tree with the same rules LoadContent uses, clearing burning state and
        /// picking new types and positions; Update calls it when StaticGameVariables.TreesReset is
        /// set.
        /// </summary>
        public void TreesReset()
        {
            for (int i = 0; i < Trees.Length; i++)
            {
                Trees[i].TreeIsBurning = false;
                Trees[i].TreeBurnTime = 200;
                Trees[i].TrunkShadow = false;
                Trees[i].BurnTreeType = 0;

                int rand = Engine.Random.Next(4);
                switch (rand)
                {
                    case 0:
                        {
                            Trees[i].TreeSourceRect = new Rectangle(1024, 0, 256, 360);
                            Trees[i].TreeWidth = 256;
                            Trees[i].TreeHeight = 360;
                            Trees[i].TrunkSourceRect = new Rectangle(1280, 0, 176, 304);
                            Trees[i].TrunkWidth = 176;
                            Trees[i].TrunkHeight = 304;
                            break;
                        }
                    case 1:
                        {
                            Trees[i].TreeSourceRect = new Rectangle(1456, 0, 256, 328);
                            Trees[i].TreeWidth = 256;
                            Trees[i].TreeHeight = 328;
                            Trees[i].TrunkSourceRect = new Rectangle(1712, 0, 92, 168);
                            Trees[i].TrunkWidth = 92;
                            Trees[i].TrunkHeight = 168;
                            break;
                        }
                    case 2:
                        {
                            Trees[i].TreeSourceRect = new Rectangle(1024, 360, 372, 360);
                            Trees[i].TreeWidth = 372;
                            Trees[i].TreeHeight = 360;

                            Trees[i].TrunkSourceRect = new Rectangle(1803, 0, 84, 100);
                            Trees[i].TrunkWidth = 84;
                            Trees[i].TrunkHeight = 100;
                            Trees[i].TrunkShadow = true;
                            break;
                        }

                    case 3:
                        {
                            Trees[i].TreeSourceRect = new Rectangle(1396, 360, 256, 420);
                            Trees[i].TreeWidth = 256;
                            Trees[i].TreeHeight = 420;

                            Trees[i].TrunkSourceRect = new Rectangle(2046, 0, 1, 1);
                            Trees[i].TrunkWidth = 1;
                            Trees[i].TrunkHeight = 1;

                            Trees[i].BurnTreeType = 1;
                            break;
                        }
                }
                Trees[i].TreeRect = new Rectangle(Engine.Random.Next(1600, Terrain.TotalMapWidth - (int)Trees[i].TreeWidth - 1200), Engine.Random.Next(200, Terrain.TotalMapHeight - (int)Trees[i].TreeHeight - 300), (int)Trees[i].TreeWidth, (int)Trees[i].TreeHeight);
                Trees[i].ShelterRect = new Rectangle((int)(Trees[i].TreeRect.X + (Trees[i].TreeRect.Width * 0.48)), (int)(Trees[i].TreeRect.Y + (Trees[i].TreeRect.Height * 0.8)), (int)(Trees[i].TreeRect.Width * 0.1), (int)(Trees[i].TreeRect.Height * 0.1));
                if (Engine.OldAcidRain)
                {
                    Trees[i].CanopyCollisionRect = new Rectangle((int)(Trees[i].TreeRect.X + (Trees[i].TreeRect.Width * 0.3)), (int)(Trees[i].TreeRect.Y + (Trees[i].TreeRect.Height * 0.3)), (int)(Trees[i].TreeRect.Width * 0.5), (int)(Trees[i].TreeRect.Height * 0.5));
                }
                else
                {
                    Trees[i].CanopyCollisionRect = new Rectangle((int)(Trees[i].TreeRect.X + (Trees[i].TreeRect.Width * 0.1)), (int)(Trees[i].TreeRect.Y + (Trees[i].TreeRect.Height * 0.1)), (int)(Trees[i].TreeRect.Width * 0.9), (int)(Trees[i].TreeRect.Height * 0.9));
                }
                Trees[i].TreeCollision = true;

                if (Trees[i].TreeRect.Intersects(Terrain.VolcanoRect))
                {
                    Trees[i].TreeSourceRect = new Rectangle(2046, 0, 1, 1);
                    Trees[i].TrunkSourceRect = new Rectangle(2046, 0, 1, 1);
                    Trees[i].TreeBurnTime = 0;
                    Trees[i].TreeCollision = false;
                    Trees[i].TreeRect = Rectangle.Empty;
                }
            }
        }
        /// <summary>
        /// Sizes caveObjects in the constructor; its initializer runs before the constructor body
        /// even though it is declared here.
        /// </summary>
        public int numCaveObjects = 10;
        public struct CaveObject
        {
            public Rectangle SourceRect;
            public Rectangle CollisionRect;
            public Vector2 Position;
            public SpriteEffects Flip;
        }
        public CaveObject[] caveObjects;

        Texture2D blankTexture;
        /// <summary>
        /// Alpha of the light-beam sprite in the cave; Update sets 0.7 for one player and 0.35 for
        /// two.
        /// </summary>
        float darknessScreenAlpha = 0.7f;
        /// <summary>
        /// Alpha of the full-screen darkness drawn in one-player mode when there is no light beam.
        /// </summary>
        byte alpha = 255;
        Rectangle caveEntranceLightSource;
        Vector2 caveEntranceLightOrigin;
        Vector2 caveEntranceLightPos;

        #region Update & Draw.

        public GenericParticleClass volcanoSmoke, burnTreeParticles, smokeParticles;
        Rectangle volcanoTopSourceRect, volcanoBottomSourceRect;
        /// <summary>
        /// In the cave only the darkness alpha is updated; trees, volcano smoke and the cabin are
        /// handled only outside the cave.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
            {
                
                    darknessScreenAlpha = 0.7f;
                    if (StaticGameVariables.Is2Player)
                    {
                        darknessScreenAlpha = 0.35f;
                    }
                
            }
            else
            {
                // The flag is cleared right after the reset so the trees are re-rolled only once
                // per request.
                if (StaticGameVariables.TreesReset)
                {
                    TreesReset();
                    StaticGameVariables.TreesReset = false;
                }

                for (int i = 0; i < Trees.Length; i++)
                {
                    // A tree burns only while it is flagged and still has time left, so trees
                    // hidden by the volcano (burn time 0) never burn.
                    if (Trees[i].TreeBurnTime != 0 && Trees[i].TreeIsBurning)
                    {
                        // Fire and smoke particles are added at the tree's centre on every Update
                        // while it burns.
                        UpdateBurnTreeFire(Trees[i].TreeRect);

                        // One flag covers all trees, so the loop sound starts once, for the first
                        // burning tree whose canopy overlaps the first camera's area, with volume
                        // taken from that camera's scale.
                        if (burningTreeSoundOn == false && Trees[i].CanopyCollisionRect.Intersects(ScreenManager.Camera.CameraRectArea))
                        {
                            audioManager.PlaySound("BurningTree");
                            audioManager.BurningTreeVolume(ScreenManager.Camera.scale);
                            burningTreeSoundOn = true;
                        }

                        Trees[i].TreeBurnTime--;
                        // Counting down from 200 reaches zero on the 200th burning Update, and the
                        // burnt art is swapped in that same frame.
                        if (Trees[i].TreeBurnTime == 0)
                        {
                            // Clearing the shared flag when any tree finishes lets another burning
                            // tree in view start the sound on a later frame.
                            burningTreeSoundOn = false;
                            if (Trees[i].BurnTreeType == 1)
                            {
                                // Only the art and stored sizes change; TreeRect keeps its size,
                                // and Draw stretches the tree region into TreeRect, so the burnt
                                // art fills the original tree's rectangle.
                                Trees[i].TreeSourceRect = burntTree6SourceRect;
                                Trees[i].TreeWidth = burntTree6Width;
                                Trees[i].TreeHeight = burntTree6Height;
                                Trees[i].TrunkSourceRect = new Rectangle(2046, 0, 1, 1);
                            }
                            else
                            {
                                Trees[i].TreeSourceRect = burntTree2SourceRect;
                                Trees[i].TreeWidth = burntTree2TopWidth;
                                Trees[i].TreeHeight = burntTree2TopHeight;

                                Trees[i].TrunkSourceRect = burntTree2TrunkSourceRect;
                                Trees[i].TrunkWidth = burntTree2TrunkWidth;
                                Trees[i].TrunkHeight = burntTree2TrunkHeight;
                            }
                        }
                    }
                }
                // Volcano smoke is added on every overworld Update, at the top centre of the
                // volcano.
                UpdateVolcanoSmoke();

                /// Cabin Collision.
                if (Player.PlayerCollisionRect.Intersects(cabinPlayerCollisionRect))
                {
                    Vector2 move = GameplayScreen.CalcualteMinimumTranslationDistance(Player.PlayerCollisionRect, cabinPlayerCollisionRect);
                    Player.PlayerPos += move;
                }
                if (StaticGameVariables.Is2Player)
                {
                    if (Player2.PlayerCollisionRect.Intersects(cabinPlayerCollisionRect))
                    {
                        Vector2 move = GameplayScreen.CalcualteMinimumTranslationDistance(Player2.PlayerCollisionRect, cabinPlayerCollisionRect);
                        Player2.PlayerPos += move;
                    }
                }
            }
            base.Update(gameTime);
        }
        

        /// <summary>
        /// The first viewport is always drawn with the first camera; the second is drawn only in
        /// split screen, and the viewport is left set to viewPort2 afterwards.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            base.GraphicsDevice.Viewport = Engine.viewPort1;
            DrawFrontOfPlayer(gameTime, ScreenManager.Camera.Transform);

            if (StaticGameVariables.IsSplitScreenOn)
            {
                base.GraphicsDevice.Viewport = Engine.viewPort2;
                DrawFrontOfPlayer(gameTime, ScreenManager.Camera2.Transform);
            }

            base.Draw(gameTime);
        }
        /// <summary>
        /// Draws one viewport's view with the given camera transform, using the cave layout or the
        /// overworld layout by map state.
        /// </summary>
        public void DrawFrontOfPlayer(GameTime gameTime, Matrix cameraTransform)
        {

            if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
            {
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, cameraTransform);
                for (int i = 0; i < caveObjects.Length; i++)
                {
                    // Each cave rock gets a faint black copy offset 15 right and 10 up, drawn
                    // first so the rock covers it.
                    spriteBatch.Draw(caveObjectsSheet, new Vector2(caveObjects[i].Position.X + 15, caveObjects[i].Position.Y - 10), caveObjects[i].SourceRect, new Color(0, 0, 0, 80), 0f, Vector2.One, 1f, caveObjects[i].Flip, 0);
                    spriteBatch.Draw(caveObjectsSheet, caveObjects[i].Position, caveObjects[i].SourceRect, Color.White, 0f, Vector2.One, 1f, caveObjects[i].Flip, 0);
                }

                // In split screen, 17.5 is added to every light-beam scale.
                float Is2PlayerSizing = 0;
                if (StaticGameVariables.IsSplitScreenOn)
                {
                    Is2PlayerSizing = 17.5f;
                }

                // Player 1's beam is the 512x256 region at (0, 1025) centred on the player; with
                // scale 0.5 and one screen it is drawn at 6 + 0.5 * 12 = 12 without a flare and 18
                // + 0.5 * 18 = 27 with one.
                if (Player.caveFlareOn == false)
                {
                    if (Player.lightBeamScale != 0)
                    {
                        
                        spriteBatch.Draw(caveObjectsSheet, new Vector2((int)Player.PlayerPos.X, (int)Player.PlayerPos.Y), new Rectangle(0, 1025, 512, 256), new Color(1, 1, 1, darknessScreenAlpha), 0f, new Vector2(256f, 128f), 6f + Is2PlayerSizing + (Player.lightBeamScale * 12), SpriteEffects.None, 0f);
                        
                    }
                    else
                    {
                        // The whole-map darkness rectangle is drawn only in one-player mode with
                        // no flare and zero beam scale; two-player mode never gets it.
                        if (!StaticGameVariables.Is2Player)
                        {
                            /// Screen is Dark.
                            spriteBatch.Draw(blankTexture, new Rectangle(0, 0, Terrain.TotalMapWidth, Terrain.TotalMapHeight), new Color(0, 0, 0, (int)alpha));
                        }
                    }
                }
                else
                {
                    spriteBatch.Draw(caveObjectsSheet, new Vector2((int)Player.PlayerPos.X, (int)Player.PlayerPos.Y), new Rectangle(0, 1025, 512, 256), new Color(1, 1, 1, darknessScreenAlpha), 0f, new Vector2(256f, 128f), 18f + Is2PlayerSizing + (Player.lightBeamScale * 18), SpriteEffects.None, 0f);
                }

                /// 2 Player Mode.
                if (StaticGameVariables.Is2Player)
                {

                    // Player 2 has the same beam rules as player 1 but no darkness branch when its
                    // beam scale is zero.
                    if (Player2.caveFlareOn == false)
                    {
                        if (Player2.lightBeamScale != 0)
                        {
                            spriteBatch.Draw(caveObjectsSheet, new Vector2((int)Player2.PlayerPos.X, (int)Player2.PlayerPos.Y), new Rectangle(0, 1025, 512, 256), new Color(1, 1, 1, darknessScreenAlpha), 0f, new Vector2(256f, 128f), 6f + Is2PlayerSizing + (Player2.lightBeamScale * 12), SpriteEffects.None, 0f);
                        }
                    }
                    else
                    {
                        spriteBatch.Draw(caveObjectsSheet, new Vector2((int)Player2.PlayerPos.X, (int)Player2.PlayerPos.Y), new Rectangle(0, 1025, 512, 256), new Color(1, 1, 1, darknessScreenAlpha), 0f, new Vector2(256f, 128f), 18f + Is2PlayerSizing + (Player2.lightBeamScale * 18), SpriteEffects.None, 0f);
                    }


                }


                // The alpha-blended batch ends before the entrance glow so the glow can be drawn
                // additively, brightening what is under it.
                spriteBatch.End();

                spriteBatch.Begin(SpriteBlendMode.Additive, SpriteSortMode.Deferred, SaveStateMode.None, cameraTransform);
                spriteBatch.Draw(caveObjectsSheet, caveEntranceLightPos, caveEntranceLightSource, Color.White, 0f, caveEntranceLightOrigin, 1f, SpriteEffects.None, 0f);
                spriteBatch.End();
            }
            else
            {
                // With deferred sorting sprites appear in call order, so rocks, then trees, then
                // the cabin, then the volcano top are layered upward, and the layer depth passed
                // for the volcano does not change that.
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, cameraTransform);
                for (int i = 0; i < frontObjects.Length; i++)
                {
                    spriteBatch.Draw(mapObjectsSheet, frontObjects[i].Position, frontObjects[i].SourceRect, Color.White, 0f, Vector2.One, 1f, frontObjects[i].Flip, 0);
                }
                for (int i = 0; i < Trees.Length; i++)
                {
                    // The tree shadow pivots on the base: it is placed at the bottom centre of
                    // TreeRect with its origin at the bottom centre of the art, tinted translucent
                    // black and turned 15 degrees.
                    spriteBatch.Draw(mapObjectsSheet, new Vector2(Trees[i].TreeRect.Center.X, Trees[i].TreeRect.Bottom), Trees[i].TreeSourceRect, new Color(0, 0, 0, 100), MathHelper.ToRadians(15), new Vector2(Trees[i].TreeWidth / 2, Trees[i].TreeHeight), 1f, SpriteEffects.None, 0);

                    spriteBatch.Draw(mapObjectsSheet, Trees[i].TreeRect, Trees[i].TreeSourceRect, Color.White, 0f, new Vector2(0, 0), SpriteEffects.None, 0);
                }
                // The cabin shadow is the same 800x832 region moved 50 right and 50 up, drawn
                // before the cabin itself.
                spriteBatch.Draw(mapObjectsSheet, new Vector2(cabinPos.X + 50, cabinPos.Y - 50), new Rectangle(0, 1024, 800, 832), new Color(0, 0, 0, 100));
                spriteBatch.Draw(mapObjectsSheet, cabinPos, new Rectangle(0, 1024, 800, 832), Color.White);

                // The destination height is VolcanoRect.Height minus the bottom part's height; if
                // VolcanoRect is as tall as the texture, say 900, that leaves 300 rows, the top
                // part at its own scale.
                spriteBatch.Draw(Terrain.Volcano, new Rectangle(Terrain.VolcanoRect.X, Terrain.VolcanoRect.Y, Terrain.VolcanoRect.Width, Terrain.VolcanoRect.Height - volcanoBottomSourceRect.Height), volcanoTopSourceRect, Color.White, 0f, new Vector2(0, 0), SpriteEffects.None, 0.2f);
                spriteBatch.End();
            }
        }
        /// <summary>
        /// Called once per burning tree on each Update, adding fire and smoke at the centre of the
        /// given rectangle.
        /// </summary>
        public void UpdateBurnTreeFire(Rectangle TreeRect)
        {
            Vector2 pos = Vector2.Zero;
            pos.X = TreeRect.Center.X;
            pos.Y = TreeRect.Center.Y;

            burnTreeParticles.AddParticles(pos);
            smokeParticles.AddParticles(pos);
        }
        /// <summary>
        /// Feeds the volcano smoke emitter at the top centre of VolcanoRect once per overworld
        /// Update.
        /// </summary>
        private void UpdateVolcanoSmoke()
        {
            Vector2 pos = new Vector2(Terrain.VolcanoRect.Center.X, Terrain.VolcanoRect.Top);
            volcanoSmoke.AddParticles(pos);
        }

        #endregion

        /// <summary>
        /// Shared by all trees; set when the burning sound starts and cleared when any burning tree
        /// runs out of time.
        /// </summary>
        Boolean burningTreeSoundOn;
    }
}
