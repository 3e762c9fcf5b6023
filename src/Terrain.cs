/*
 * Builds, lays out and draws the world for two map states, an outdoor ground map and a cave map,
 * and pushes the players out of its solid parts. The constructor fetches shared services and
 * creates the water-splash emitter. Initialize fixes the world size and then reaches LoadContent
 * through base.Initialize; LoadContent loads the art and places mountains, scenery, cave walls,
 * volcano, tent and pick-up zone, some of them at random. Each Update handles collisions, plays a
 * river sound for each player whose volume follows that player's distance to the water, and feeds
 * the flare emitters while the flares are on. Draw renders the whole world once per viewport
 * through DrawTerrain, which picks cave or ground layers from StaticGameStates.mapState. Many
 * positions are public or static fields that other game code reads.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using System.Xml.Serialization;
using System.Xml.XPath;
using System.Xml.Xsl;
#endregion

namespace AcidRainHeroes
{
    #region Terrain Class

    /// <summary>
    /// As a DrawableGameComponent, the game calls its Initialize, LoadContent, Update and Draw. The
    /// cave map (5 rows of 10 tiles, each 1024 square) and the ground map (10 rows of 20 tiles,
    /// each 512 square) both cover 10240 by 5120 world units, so the same coordinates hold in
    /// either map state.
    /// </summary>
    public class Terrain : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// This is the shared batch from the game's services. Every drawing step in this class
        /// begins and ends its own batch on it.
        /// </summary>
        SpriteBatch spriteBatch;
        ContentManager content;
        AudioManager audioManager;
        /// <summary>
        /// This instance is read only for its animationState in the water-splash check. Positions
        /// and rectangles come from the static Player and Player2 members instead.
        /// </summary>
        Player player;
        Texture2D testRect;
        Rectangle titleSafeArea;
        SpriteFont font;
        Texture2D mountainSheet;
        Texture2D mapObjectsSheet;
        Texture2D caveObjectsSheet;
        /// <summary>
        /// Both source rectangles take the 512 square at the top-left of their sheet.
        /// groundSourceBase also sets the world size in Initialize.
        /// </summary>
        Rectangle groundSourceBase;
        Rectangle caveSourceBase;

        /// <summary>
        /// These are set in Initialize as 512 × 20 = 10240 wide and 512 × 10 = 5120 high. Because
        /// they are static, other code reads them through the type.
        /// </summary>
        public static int TotalMapWidth, TotalMapHeight;

        //Map objects
        int mapWidth = 20;							// Number of ground tiles across the map
        int mapHeight = 10;						// Number of ground tiles down the map
        int tileWidth = 1024;						// Width of a cave map tile
        /// <summary>
        /// Ten columns and five rows of 1024 tiles in tileMap give 10240 by 5120, the same area as
        /// the ground map.
        /// </summary>
        int tileHeight = 1024;						// Height of a cave map tile

        //mountain
        public static MountainStruct[] Mountains;
        /// <summary>
        /// This is also the length of Mountains, so the side mountains reuse the first slots of the
        /// same array.
        /// </summary>
        public static int numOfTopMountains;
        /// <summary>
        /// This is the world height divided by one mountain's height, e.g. 5120 / 800 = 6 for a
        /// sheet whose height less 1248 is 800.
        /// </summary>
        private int numOfSideMountains;

        //river
        private int numOfRiverBank;
        private Effect waterEffect;
        /// <summary>
        /// waterDisplacementTex is bound to texture slot 1 for the refraction effect whenever water
        /// is drawn. waterTex is the tile repeated along the bottom river.
        /// </summary>
        private Texture2D waterDisplacementTex, waterTex;
        private Rectangle waterDestRect;
        /// <summary>
        /// This is the number of whole water tiles across the map width. DrawTerrain adds extra
        /// tiles to cover the 40-unit overlaps.
        /// </summary>
        private int numOfWater;
        /// <summary>
        /// This emitter is registered as its own game component. This class only feeds it particles
        /// at player 1's feet while that player moves through the river.
        /// </summary>
        public GenericParticleClass waterSplash;
        Vector2 waterSplashPos;

        //cave map
        private int tileMapHeight;
        private int tileMapWidth;
        private Texture2D backgroundTexture;
        /// <summary>
        /// This is the left edge of the cave river strip. 6368 + 1024 = 7392 is the X that the cave
        /// river sound measures distance from.
        /// </summary>
        private int caveWaterXStart = 6368;
        private SpriteEffects flip;
        private float tileRotation;
        /// <summary>
        /// This is the centre of a 1024 tile, (512, 512). Tiles are drawn around it, so rotation
        /// and flips pivot on the tile centre.
        /// </summary>
        private Vector2 tileOrigin;
        /// <summary>
        /// DrawTerrain overwrites this for each vertically flipped tile, so it holds the last such
        /// tile in its column-by-column walk. With the current tileMap that tile is column 8, row
        /// 4, giving (8192, 4266, 1024, 854).
        /// </summary>
        public Rectangle RockWallRect;
        private Rectangle caveEntranceRect;

        /// <summary>
        /// These are cave wall, rail, block and den outlines in world units. LoadContent sets them,
        /// and every cave Update tests them against each active player. The suffix groups them by
        /// area: plain numbers for the passage, walls and crossings, B for the two den boxes, C for
        /// the posts at the crossing ends.
        /// </summary>
        public static Rectangle caveMapCollisionRect1,
            caveMapCollisionRect2,
            caveMapCollisionRect21,
            caveMapCollisionRect22,
            caveMapCollisionRect23,
            caveMapCollisionRect24,
            caveMapCollisionRect3,
            
            caveMapCollisionRect4,
            caveMapCollisionRect5,
            
            caveMapCollisionRect6,
            caveMapCollisionRect7,
            caveMapCollisionRect8,
            caveMapCollisionRect9,
            caveMapCollisionRect10,
            caveMapCollisionRect11,
            caveMapCollisionRect12,
            caveMapCollisionRect13,
            caveMapCollisionRect14,
            caveMapCollisionRect15,

            caveMapCollisionRect16,

            caveMapCollisionRectB1,
            caveMapCollisionRectB2,
            caveMapCollisionRectB3,
            caveMapCollisionRectB4,
            caveMapCollisionRectB5,
            caveMapCollisionRectB6,
            caveMapCollisionRectB7,
            caveMapCollisionRectB8,

            caveMapCollisionRectC1,
            caveMapCollisionRectC2,
            caveMapCollisionRectC3,
            caveMapCollisionRectC4,
            caveMapCollisionRectC5,
            caveMapCollisionRectC6,
            caveMapCollisionRectC7,
            caveMapCollisionRectC8;

        private Texture2D caveWaterTex;
        /// <summary>
        /// This is a 256 square taken from the cave water texture, repeated in overlapping rows and
        /// columns.
        /// </summary>
        private Rectangle caveWaterSourceRect;
        /// <summary>
        /// riverSoundCue serves player 1 and riverSoundCue2 serves player 2 in both map states.
        /// Null means no cue is held. Update creates, resumes or disposes them from the player's
        /// position.
        /// </summary>
        public Cue riverSoundCue, riverSoundCue2;

        /// <summary>
        /// When this is set, the volume functions ignore distance and lower player 1's river volume
        /// by 0.1 per call instead. At one call per frame, full volume reaches zero in ten frames.
        /// </summary>
        public bool riverSoundFadeOut;
        /// <summary>
        /// This is a 0 to 1 volume factor handed to the audio manager.
        /// </summary>
        private float riverVolAdjust;
        private float PlayerToRiverDist;

        /// <summary>
        /// This is player 2's counterpart of riverSoundFadeOut and drives riverVolAdjust2 the same
        /// way.
        /// </summary>
        public bool riverSoundFadeOut2;
        private float riverVolAdjust2;
        private float Player2ToRiverDist;


        //map objects
        private int numBackObjects = 200;
        /// <summary>
        /// The numbers in tileMap index this list, so the order of the Add calls in LoadContent is
        /// the tile numbering: 27 entries, 0 to 26.
        /// </summary>
        private List<Texture2D> tileTextures = new List<Texture2D>();

        private Rectangle volcanoBottomSourceRect;
        /// <summary>
        /// This is static along with VolcanoRect. This class draws only the part of the texture
        /// below row 300.
        /// </summary>
        public static Texture2D Volcano;
        public static Rectangle VolcanoRect;
        /// <summary>
        /// This is a thin 50-unit strip near the top of the volcano that Update pushes both players
        /// out of.
        /// </summary>
        public Rectangle VolcanoBorderRect;
        public Rectangle VolcanoBottomRect;

        private Vector2 tentMountainPos;
        private Rectangle tentMountainSourceRect;

        public static Vector2 caveOutsidePos;
        public Rectangle caveOutsideRect;
        /// <summary>
        /// This sits at (200, 1970), inside the walled passage that runs along the cave map's west
        /// side.
        /// </summary>
        public static Rectangle caveInsideRect;
        private Vector2 campFirePos;
        
        private Vector2 caveMountainPos;
        private Rectangle caveMountainSourceRect;

        private Vector2 SOSPos;


        //pick up zone
        private Rectangle pickUpZoneRect;
        /// <summary>
        /// This is a tighter static rectangle inside the drawn landing pad.
        /// </summary>
        public static Rectangle pickUpZoneCollisionRect;
        private Rectangle pickUpZoneSourceRect;

        private Rectangle rockPile1Rect, rockPile2Rect, rocks1, rocks2, rocks3, rocks4;

        //flare fire
        public static bool PickUpZoneFlaresOn = false;
        public GenericParticleClass flareFire1,
            flareFire2,
            flareFire3,
            flareFire4;

        public GenericParticleClass flareSmoke1,
            flareSmoke2,
            flareSmoke3,
            flareSmoke4;

        private Vector2 flareFirePos1,
            flareFirePos2,
            flareFirePos3,
            flareFirePos4;

        //tent
        public float tentClosedAlpha { get; set; }
        /// <summary>
        /// tentOpenAlpha fades the open-tent layers, and tentClosedAlpha fades the closed cover
        /// drawn over them. The binoculars and phone icons appear only once tentClosedAlpha drops
        /// to 0.9 or less.
        /// </summary>
        public float tentOpenAlpha { get; set; }

        /// <summary>
        /// The enter rectangle sits on the outdoor tent sprite. The exit rectangle is a 10-high
        /// strip near the bottom of the tent interior.
        /// </summary>
        public Rectangle tentEnterCollisionRect, tentExitCollisionRect;

        public Vector2 tentPos;
        private Vector2 tentInsidePos;
        public static Rectangle tentInsideRect;

        private Vector2 sleepingBagPos;
        private Vector2 tentObjsPos;

        private Vector2 cellIconPos;
        private Vector2 cellIconOrigin;
        /// <summary>
        /// This is the drawn 36 × 68 icon's area, placed by subtracting its origin from its
        /// position.
        /// </summary>
        public Rectangle cellCollisionRect;

        private Vector2 binocsPos;
        private Vector2 binocsOrigin;
        /// <summary>
        /// This is the drawn 88 × 48 binoculars area, placed the same way as cellCollisionRect.
        /// </summary>
        public Rectangle binocsCollisionRect;


        //map objects
        public struct MapObject
        {
            public Rectangle SourceRect;
            public Rectangle CollisionRect;

            public Vector2 Position;
            /// <summary>
            /// This is set in LoadContent and enters the placement range there.
            /// </summary>
            public float Scale;
            public SpriteEffects Flip;
        }
        /// <summary>
        /// LoadContent fills all 200 entries; only the ground map draws them.
        /// </summary>
        public MapObject[] backObjects;

        /// <summary>
        /// A slot holds two top-edge mountains. The first numOfSideMountains slots also hold two
        /// left-side and two right-side positions. Side fields in later slots stay at their zero
        /// defaults.
        /// </summary>
        public struct MountainStruct
        {
            public Rectangle MountainTop1Rectangle;
            public Rectangle MountainTop1CollisionRect;
            public Rectangle Mountain1SourceRect;
            
            public Rectangle MountainTop2Rectangle;
            public Rectangle MountainTop2CollisionRect;
            public Rectangle Mountain2SourceRect;

            /// <summary>
            /// Top1 and Top2 are the two rows along the top edge. LeftSide1 and RightSide1 are
            /// fixed columns. LeftSide2 and RightSide2 are randomised columns offset half a
            /// mountain from them.
            /// </summary>
            public Vector2 MountainTop1Pos;
            public Vector2 MountainTop2Pos;
            public Vector2 MountainLeftSide1Pos;
            public Vector2 MountainLeftSide2Pos;
            public Vector2 MountainRightSide1Pos;
            public Vector2 MountainRightSide2Pos;
        }

        //cave map
        public int[,] tileMap = new int[,] 
        {
            {7,7,7,10,0,0,22,24,0,18}, //top border, left
            {3,0,0,9,17,5,11,12,26,20}, 
            {4,2,2,5,19,9,13,14,1,20}, //top border, right
            {7,7,7,8,1,1,11,12,25,20}, //bottom border, left
            {7,7,7,6,2,2,21,23,2,15}, 
        };

        /// <summary>
        /// The constructor only gathers services and creates the water-splash emitter. World layout
        /// waits for Initialize and LoadContent, so Mountains and the collision rectangles are
        /// unset until then.
        /// </summary>
        public Terrain(Game game, Player player)
            : base(game)
        {
            this.player = player;
            // These are allocated here so the array exists before LoadContent fills it.
            backObjects = new MapObject[numBackObjects];

            // These come from Game.Services, so the game must register SpriteBatch, ContentManager
            // and AudioManager before creating this component. A missing service leaves its field
            // null.
            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            content = (ContentManager)game.Services.GetService(typeof(ContentManager));
            audioManager = (AudioManager)game.Services.GetService(typeof(AudioManager));

            waterSplash = new GenericParticleClass(base.Game, 5, "Particle Textures/AcidRainBurst",
                200f, 750f, 0f, 0f, 0.1f, 0.8f, 0.1f, 0.5f, 10, 15, 0f, 2f,
                SpriteBlendMode.Additive,
                true, 200, true, 45, 135, true, 300f, 700f, 0f, 0f, true);
            // Adding the emitter to Game.Components lets the game update and draw its particles
            // without this class driving it.
            Game.Components.Add(waterSplash);
        }

        public override void Initialize()
        {
            groundSourceBase = new Rectangle(0, 0, 512, 512);
            caveSourceBase = new Rectangle(0, 0, 512, 512);

            // The totals are computed before base.Initialize because the base call runs
            // LoadContent, which sizes the river, mountains and scenery from them.
            TotalMapWidth = groundSourceBase.Width * mapWidth;
            TotalMapHeight = groundSourceBase.Height * mapHeight;

            base.Initialize();
        }

        protected override void LoadContent()
        {
            testRect = content.Load<Texture2D>("Background/Map/WorldRectangle");
            font = content.Load<SpriteFont>("Fonts/DayRoman36");
            titleSafeArea = Game.GraphicsDevice.Viewport.TitleSafeArea;

            mountainSheet = content.Load<Texture2D>("Background/Mountains/MountainSheet");

            mapObjectsSheet = content.Load<Texture2D>("Background/Map/MapObjectsSheet");
            caveObjectsSheet = content.Load<Texture2D>("Background/Cave/CaveObjectsSheet");

            waterEffect = content.Load<Effect>("Effects/refraction");
            waterDisplacementTex = content.Load<Texture2D>("Background/Water/Fire256Seamless");
            waterTex = content.Load<Texture2D>("Background/Water/WaterLightBlueEdged");
            // 10240 / 764 = 13 river-bank strips. The drawing loop adds two more to cover its
            // 32-unit overlaps.
            numOfRiverBank = TotalMapWidth / 764;
            numOfWater = TotalMapWidth / waterTex.Width;


            // Division binds before the multiply. With a 2048-wide sheet the footprint is 2048 −
            // 448 = 1600, so 10240 / 1600 = 6, times 2 = 12 slots. The fixed edits to slots 0 and
            // 1 below need at least 2.
            numOfTopMountains = TotalMapWidth / (mountainSheet.Width - 448) * 2;
            Mountains = new MountainStruct[numOfTopMountains];
            for (int i = 0; i < numOfTopMountains; i++)
            {
                // Top1 sits at Y −310 with X random between one footprint width and the map width
                // less the sheet width and 448. For a 2048 sheet that is between 1600 and 7744.
                Mountains[i].MountainTop1Pos = new Vector2(Engine.Random.Next(mountainSheet.Width - 448, TotalMapWidth - mountainSheet.Width - 448), -310);
                // Top2 may start at X 0, and its Y varies between −420 and −320 so the two rows
                // don't line up.
                Mountains[i].MountainTop2Pos = new Vector2(Engine.Random.Next(0, TotalMapWidth - mountainSheet.Width - 448), Engine.Random.Next(-420, -320));

                // The sheet size less 448 and 1248 is one mountain's footprint. For a 2048-square
                // sheet that is 1600 by 800, the size of the source rectangles below.
                Mountains[i].MountainTop1Rectangle = new Rectangle((int)Mountains[i].MountainTop1Pos.X, (int)Mountains[i].MountainTop1Pos.Y,
                    mountainSheet.Width - 448, mountainSheet.Height - 1248);
                Mountains[i].MountainTop2Rectangle = new Rectangle((int)Mountains[i].MountainTop2Pos.X, (int)Mountains[i].MountainTop2Pos.Y,
                    mountainSheet.Width - 448, mountainSheet.Height - 1248);

                // Each collision rectangle drops the bottom 100 units of the footprint so players
                // can come closer to the lower slope.
                Mountains[i].MountainTop1CollisionRect = new Rectangle(Mountains[i].MountainTop1Rectangle.X, Mountains[i].MountainTop1Rectangle.Y,
                    Mountains[i].MountainTop1Rectangle.Width, Mountains[i].MountainTop1Rectangle.Height - 100);
                Mountains[i].MountainTop2CollisionRect = new Rectangle(Mountains[i].MountainTop2Rectangle.X, Mountains[i].MountainTop2Rectangle.Y,
                    Mountains[i].MountainTop2Rectangle.Width, Mountains[i].MountainTop2Rectangle.Height - 100);

                // Mountain1 uses the top 1600 × 800 of the sheet, and Mountain2 uses the next 800
                // rows starting at 801.
                Mountains[i].Mountain1SourceRect = new Rectangle(0, 0, 1600, 800);
                Mountains[i].Mountain2SourceRect = new Rectangle(0, 801, 1600, 800);
            }

            // These pin slot 0's first mountain to the left edge and slot 1's second mountain to
            // the right edge, so the top corners are covered whatever the random draws gave. The
            // draw rectangles are rebuilt because the positions changed.
            Mountains[0].MountainTop1Pos = new Vector2(0, -310);
            Mountains[1].MountainTop2Pos = new Vector2(TotalMapWidth - mountainSheet.Width - 448, -320);
            Mountains[0].MountainTop1Rectangle = new Rectangle((int)Mountains[0].MountainTop1Pos.X, (int)Mountains[0].MountainTop1Pos.Y,
                    mountainSheet.Width - 448, mountainSheet.Height - 1248);
            Mountains[1].MountainTop2Rectangle = new Rectangle((int)Mountains[1].MountainTop2Pos.X, (int)Mountains[1].MountainTop2Pos.Y,
                    mountainSheet.Width - 448, mountainSheet.Height - 1248);

            numOfSideMountains = TotalMapHeight / (mountainSheet.Height - 1248);

            // The fixed columns start half a mountain down, e.g. 800 / 2 = 400, while the random
            // columns start at 0. Each column then steps one mountain height, so the two columns
            // overlap in a staggered pattern.
            int mountainStartPos = (mountainSheet.Height - 1248) / 2;
            int mountainYPosMove = 0;
            for (int i = 0; i < numOfSideMountains; i++)
            {
                Mountains[i].MountainLeftSide1Pos = new Vector2(-100, mountainStartPos);
                // This column's X varies between −500 and 300, so it juts in or out past the fixed
                // column at −100.
                Mountains[i].MountainLeftSide2Pos = new Vector2(Engine.Random.Next(-500, 300), mountainYPosMove);

                // The right fixed column starts one footprint in from the right edge, e.g. 10240 −
                // 1600 = 8640.
                Mountains[i].MountainRightSide1Pos = new Vector2(TotalMapWidth - (mountainSheet.Width - 448), mountainStartPos);
                // Subtracting a value between −500 and 300 puts this column roughly between 8340
                // and 9140 for a 1600 footprint.
                Mountains[i].MountainRightSide2Pos = new Vector2(TotalMapWidth - (mountainSheet.Width - 448) - Engine.Random.Next(-500, 300), mountainYPosMove);

                // Both Y cursors advance one mountain height per slot, e.g. 400, 1200, 2000 … and
                // 0, 800, 1600 …
                mountainStartPos += mountainSheet.Height - 1248;
                mountainYPosMove += mountainSheet.Height - 1248;
            }

            //cave map
            tileOrigin = new Vector2(tileWidth / 2, tileHeight / 2);

            //W
            backgroundTexture = content.Load<Texture2D>("Background/Cave/RockWallFinal");
            // Each Add takes the next index, so indices 0 to 2 are rock wall, transparent, rock
            // wall. ContentManager returns its cached copy for a repeated asset name. Repeats
            // therefore only add index slots, and each slot can get its own flip and rotation in
            // DrawTerrain.
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/Transparent");
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/RockWallFinal");
            tileTextures.Add(backgroundTexture);

            //S
            backgroundTexture = content.Load<Texture2D>("Background/Cave/CaveEntrance");
            // These are indices 3 and 4, both the cave entrance art.
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/CaveEntrance");
            tileTextures.Add(backgroundTexture);

            //E
            backgroundTexture = content.Load<Texture2D>("Background/Cave/OutSideCurve");
            // These are indices 5 to 8: outside curve, inside curve, high-ground filler and rock
            // wall.
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/InsideCurve");
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/HighGroundFiller");
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/RockWallFinal");
            tileTextures.Add(backgroundTexture);

            backgroundTexture = content.Load<Texture2D>("Background/Cave/OutSideCurve");
            // These are indices 9 to 12. Indices 11 and 12 are the bridge, placed at columns 6 and
            // 7 of rows 1 and 3, with 12 mirrored.
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/InsideCurve");
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/Bridge"); //actual Bridge part
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/Bridge"); //actual Bridge part
            tileTextures.Add(backgroundTexture);

            backgroundTexture = content.Load<Texture2D>("Background/Cave/BridgeLedge");
            // These are indices 13 and 14, the bridge ledge, placed beside the lower-row bridge in
            // row 2.
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/BridgeLedge");
            tileTextures.Add(backgroundTexture);

            backgroundTexture = content.Load<Texture2D>("Background/Cave/InsideCurve");
            // These are indices 15 to 20, curves and walls along the right edge. 16 and 20 are
            // rotated a quarter turn, and 18 and 19 a half turn.
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/RockWallFinal");
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/OutSideCurve");
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/InsideCurve");
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/OutSideCurve");
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/RockWallFinal");
            tileTextures.Add(backgroundTexture);

            backgroundTexture = content.Load<Texture2D>("Background/Cave/RiverLedge");
            // These are indices 21 to 24, river ledges used in the top and bottom rows at columns
            // 6 and 7.
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/RiverLedge");
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/RiverLedge");
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/RiverLedge");
            tileTextures.Add(backgroundTexture);

            backgroundTexture = content.Load<Texture2D>("Background/Cave/BearCave");
            // These are indices 25 and 26, the den art at column 8 of rows 3 and 1; 26 is rotated
            // a quarter turn.
            tileTextures.Add(backgroundTexture);
            backgroundTexture = content.Load<Texture2D>("Background/Cave/BearCave");
            tileTextures.Add(backgroundTexture);

            // Two 3690-long lines at Y 1870 and 2210 fence a 340-high passage running east from
            // the west side. Rect3, a post at X 200, closes the passage's west end just past where
            // caveInsideRect sits.
            caveMapCollisionRect1 = new Rectangle(0, 1870, 3690, 20);
            caveMapCollisionRect2 = new Rectangle(0, 2210, 3690, 20);
            // Posts at X 3680 above and below the passage mouth, plus 180-long stubs reaching X
            // 3860, join the passage to the long walls at X 3850.
            caveMapCollisionRect21 = new Rectangle(3680, 1460, 20, 420);
            caveMapCollisionRect22 = new Rectangle(3680, 2220, 20, 400);
            caveMapCollisionRect23 = new Rectangle(3680, 1440, 180, 20);
            caveMapCollisionRect24 = new Rectangle(3680, 2600, 180, 20);
            caveMapCollisionRect3 = new Rectangle(200, 1870, 20, 360);

            // This wall at X 3850 runs from Y 800 to 1450 and from 2615 to 4315. The opening
            // between those spans faces the passage.
            caveMapCollisionRect4 = new Rectangle(3850, 800, 20, 650);
            caveMapCollisionRect5 = new Rectangle(3850, 2615, 20, 1700);

            // Walls at X 6300 and X 8000 bracket the river strip drawn from 6368. Each has
            // openings at Y 1350–1620 and 3400–3660 where the two crossings pass through.
            caveMapCollisionRect6 = new Rectangle(6300, 800, 40, 550);
            caveMapCollisionRect7 = new Rectangle(6300, 1620, 40, 1780);
            caveMapCollisionRect8 = new Rectangle(6300, 3660, 40, 670);
            caveMapCollisionRect9 = new Rectangle(8000, 800, 40, 550);
            caveMapCollisionRect10 = new Rectangle(8000, 1620, 40, 1780);
            caveMapCollisionRect11 = new Rectangle(8000, 3660, 40, 670);
            // Rails at Y 1380/1560 and Y 3430/3600 run from X 6360 to 7980 and line the two
            // crossings over the bridge tiles in rows 1 and 3.
            caveMapCollisionRect12 = new Rectangle(6360, 1380, 1620, 40);
            caveMapCollisionRect13 = new Rectangle(6360, 1560, 1620, 40);
            caveMapCollisionRect14 = new Rectangle(6360, 3430, 1620, 40);
            caveMapCollisionRect15 = new Rectangle(6360, 3600, 1620, 40);

            // This is a solid block covering X 4430–5830 and Y 1290–2720. It is tested against the
            // full collision rectangle rather than the rock one.
            caveMapCollisionRect16 = new Rectangle(4430, 1290, 1400, 1430);

            // This box covers X 8300–9090 and Y 1090–1920 and sits inside the den tile at column
            // 8, row 1 (8192–9216, 1024–2048).
            caveMapCollisionRectB1 = new Rectangle(8300, 1110, 150, 790); //L1
            caveMapCollisionRectB2 = new Rectangle(8310, 1090, 480, 150); //T1 
            caveMapCollisionRectB3 = new Rectangle(8330, 1770, 720, 150); //B1
            caveMapCollisionRectB4 = new Rectangle(8940, 1110, 150, 790); //R1

            // The second box covers X 8300–9090 and Y 3160–3920 inside the den tile at row 3. Its
            // east side B7 ends at Y 3640, 180 short of B8, which leaves an opening on that side.
            caveMapCollisionRectB5 = new Rectangle(8300, 3180, 150, 700); //L2
            caveMapCollisionRectB6 = new Rectangle(8320, 3160, 750, 100); //T2
            caveMapCollisionRectB7 = new Rectangle(8990, 3180, 100, 460); //R2
            caveMapCollisionRectB8 = new Rectangle(8320, 3820, 750, 100); //B2

            // These are 50 × 70 posts at both ends of each crossing rail, at X 6320 and 7970.
            // Update tests C1, C2, C5 and C6 with the rock rectangle and C3, C4, C7 and C8 with
            // the full collision rectangle.
            caveMapCollisionRectC1 = new Rectangle(6320, 1330, 50, 70);
            caveMapCollisionRectC2 = new Rectangle(7970, 1330, 50, 70);
            caveMapCollisionRectC3 = new Rectangle(6320, 1575, 50, 70);
            caveMapCollisionRectC4 = new Rectangle(7970, 1575, 50, 70);
            caveMapCollisionRectC5 = new Rectangle(6320, 3380, 50, 70);
            caveMapCollisionRectC6 = new Rectangle(7970, 3380, 50, 70);
            caveMapCollisionRectC7 = new Rectangle(6320, 3620, 50, 70);
            caveMapCollisionRectC8 = new Rectangle(7970, 3620, 50, 70);

            caveWaterTex = content.Load<Texture2D>("Background/Cave/CaveWater");
            caveWaterSourceRect = new Rectangle(0, 0, 256, 256);

            //flare fire stuff
            flareFire1 = new GenericParticleClass(Game, 5, "Particle Textures/Fire",
                100f, 200f, 0f, 0f, 0.1f, 0.2f, 0.05f, 0.3f, 2, 5, 0f, 2f,
                SpriteBlendMode.Additive,
                true, 7, true, 0, 180, true, 300f, 700f, 0f, 0f, true);
            Game.Components.Add(flareFire1);
            flareFire2 = new GenericParticleClass(Game, 5, "Particle Textures/Fire",
                100f, 200f, 0f, 0f, 0.1f, 0.2f, 0.05f, 0.3f, 2, 5, 0f, 2f,
                SpriteBlendMode.Additive,
                true, 7, true, 0, 180, true, 300f, 700f, 0f, 0f, true);
            Game.Components.Add(flareFire2);
            flareFire3 = new GenericParticleClass(Game, 5, "Particle Textures/Fire",
                100f, 200f, 0f, 0f, 0.1f, 0.2f, 0.05f, 0.3f, 2, 5, 0f, 2f,
                SpriteBlendMode.Additive,
                true, 7, true, 0, 180, true, 300f, 700f, 0f, 0f, true);
            Game.Components.Add(flareFire3);
            flareFire4 = new GenericParticleClass(Game, 5, "Particle Textures/Fire",
                100f, 200f, 0f, 0f, 0.1f, 0.2f, 0.05f, 0.3f, 2, 5, 0f, 2f,
                SpriteBlendMode.Additive,
                true, 7, true, 0, 180, true, 300f, 700f, 0f, 0f, true);
            Game.Components.Add(flareFire4);

            // The smoke emitters use alpha blending where the fire uses additive. Each one is fed
            // at the same point as its matching fire.
            flareSmoke1 = new GenericParticleClass(Game, 10, "Particle Textures/smoke",
                90f, 200f, 0f, 0f, 1f, 4f, 0.1f, 0.5f, 1, 3, -0.78f, 0.78f,
                SpriteBlendMode.AlphaBlend,
                true, 100, true, 80, 100, true, 0f, 0f, 10f, 50f, true);
            Game.Components.Add(flareSmoke1);
            flareSmoke2 = new GenericParticleClass(Game, 10, "Particle Textures/smoke",
                90f, 200f, 0f, 0f, 1f, 4f, 0.1f, 0.5f, 1, 3, -0.78f, 0.78f,
                SpriteBlendMode.AlphaBlend,
                true, 100, true, 80, 100, true, 0f, 0f, 10f, 50f, true);
            Game.Components.Add(flareSmoke2);
            flareSmoke3 = new GenericParticleClass(Game, 10, "Particle Textures/smoke",
                90f, 200f, 0f, 0f, 1f, 4f, 0.1f, 0.5f, 1, 3, -0.78f, 0.78f,
                SpriteBlendMode.AlphaBlend,
                true, 100, true, 80, 100, true, 0f, 0f, 10f, 50f, true);
            Game.Components.Add(flareSmoke3);
            flareSmoke4 = new GenericParticleClass(Game, 10, "Particle Textures/smoke",
                90f, 200f, 0f, 0f, 1f, 4f, 0.1f, 0.5f, 1, 3, -0.78f, 0.78f,
                SpriteBlendMode.AlphaBlend,
                true, 100, true, 80, 100, true, 0f, 0f, 10f, 50f, true);
            Game.Components.Add(flareSmoke4);

            //map objects
            for (int i = 0; i < backObjects.Length; i++)
            {
                // These are reset for every slot, so cases that set neither get scale 1 and no
                // flip. A fresh struct's Scale of 0 would otherwise enter the position range
                // below.
                backObjects[i].Flip = SpriteEffects.None;
                backObjects[i].Scale = 1;

                // Values above 20 take the six-way branch and 20 or below take the four-way
                // branch. If Next(100) yields 0 to 99, that is 79 and 21 chances in 100.
                int rand = Engine.Random.Next(100);
                if (rand > 20)
                {
                    // Cases 2 to 5 also draw a scale between 0.7 and 2. Cases 3 and 5 mirror the
                    // sprite horizontally.
                    int innerRand = Engine.Random.Next(6);
                    switch (innerRand)
                    {
                        case 0:
                            backObjects[i].SourceRect = new Rectangle(514, 0, 255, 140);
                            break;
                        case 1:
                            backObjects[i].SourceRect = new Rectangle(769, 0, 255, 140);
                            break;
                        case 2:
                            backObjects[i].SourceRect = new Rectangle(856, 360, 174, 152);
                            backObjects[i].Flip = SpriteEffects.None;
                            backObjects[i].Scale = Engine.RandomBetween(0.7f, 2f);
                            break;
                        case 3:
                            backObjects[i].SourceRect = new Rectangle(514, 724, 514, 300);
                            backObjects[i].Flip = SpriteEffects.FlipHorizontally;
                            backObjects[i].Scale = Engine.RandomBetween(0.7f, 2f);
                            break;
                        case 4:
                            backObjects[i].SourceRect = new Rectangle(511, 512, 513, 202);
                            backObjects[i].Flip = SpriteEffects.None;
                            backObjects[i].Scale = Engine.RandomBetween(0.7f, 2f);
                            break;
                        case 5:
                            backObjects[i].SourceRect = new Rectangle(0, 718, 514, 306);
                            backObjects[i].Flip = SpriteEffects.FlipHorizontally;
                            backObjects[i].Scale = Engine.RandomBetween(0.7f, 2f);
                            break;
                    }
                }

                else //(rand <= 20)
                {
                    // Every item in this branch keeps scale 1 and no flip.
                    int innerRand = Engine.Random.Next(4);
                    switch (innerRand)
                    {
                        case 0:
                            backObjects[i].SourceRect = new Rectangle(514, 142, 255, 108);
                            break;
                        case 1:
                            backObjects[i].SourceRect = new Rectangle(514, 360, 350, 152);
                            break;
                        case 2:
                            backObjects[i].SourceRect = new Rectangle(0, 517, 510, 200);
                            break;
                        case 3:
                            backObjects[i].SourceRect = new Rectangle(514, 255, 255, 100);
                            break;
                    }
                }

                // X falls between 1600 and the map width less the scaled width and 1200. For
                // example, a 514-wide source at scale 2 gives 10240 − 1028 − 1200 = 8012. Y falls
                // between 300 and the height less the scaled height and 300, e.g. 300 tall at
                // scale 2 gives 5120 − 600 − 300 = 4220.
                backObjects[i].Position = new Vector2(Engine.Random.Next(1600, (int)(TotalMapWidth - backObjects[i].SourceRect.Width * backObjects[i].Scale - 1200)),
                    Engine.Random.Next(300, (int)(TotalMapHeight - backObjects[i].SourceRect.Height * backObjects[i].Scale - 300)));
            }

            //volcano
            Volcano = content.Load<Texture2D>("Background/Mountains/VolcanoFinal");
            // The volcano is anchored at world (4000, 2000) at the texture's full size.
            VolcanoRect = new Rectangle(4000, 2000, Volcano.Width, Volcano.Height);
            VolcanoBottomRect = new Rectangle(VolcanoRect.X + 190, VolcanoRect.Y + 300, Volcano.Width - 290, Volcano.Height - 330);
            // This is a 50-high strip starting 270 below the top, inset 270 from the left and 120
            // from the right (390 − 270).
            VolcanoBorderRect = new Rectangle(VolcanoRect.X + 270, VolcanoRect.Y + 270, VolcanoRect.Width - 390, 50);
            // This source skips the top 300 rows. DrawTerrain draws it 300 units below
            // VolcanoRect's top so it lines up with the full image.
            volcanoBottomSourceRect = new Rectangle(0, 300, Volcano.Width, Volcano.Height - 300);

            //tent stuff
            tentPos = new Vector2(840, 850);
            //mountain stuff
            tentMountainPos = new Vector2(0, 500);
            tentMountainSourceRect = new Rectangle(0, 801, 1600, 800);

            // This sits 200 units right of the right-side mountain column, e.g. 10240 − 1600 + 200
            // = 8840, at Y 3500.
            caveOutsidePos = new Vector2((TotalMapWidth - (mountainSheet.Width - 448) + 200), 3500);
            // Offsetting by (117, 82) with size 117 × 82 picks roughly the centre cell of a
            // three-by-three split of the 352 × 248 cave sprite.
            caveOutsideRect = new Rectangle((int)caveOutsidePos.X + 117, (int)caveOutsidePos.Y + 82, 117, 82);
            caveInsideRect = new Rectangle(200, 1970, 150, 150);
            campFirePos = new Vector2(930, 1150);
            // The mountain behind the cave mouth shares the right column's X. It sits at Y 3000,
            // 500 above the cave sprite.
            caveMountainPos = new Vector2((TotalMapWidth - (mountainSheet.Width - 448)), 3000);
            caveMountainSourceRect = new Rectangle(0, 0, 1600, 800);
            SOSPos = new Vector2(caveOutsidePos.X - 200, caveOutsidePos.Y + 150);

            //pick up zone stuff
            pickUpZoneSourceRect = new Rectangle(0, 1604, 512, 232);
            // The landing pad sits at the bottom-left, 550 above the map bottom, e.g. Y 4570.
            pickUpZoneRect = new Rectangle(0, TotalMapHeight - 550, pickUpZoneSourceRect.Width, pickUpZoneSourceRect.Height);
            // This is inset 140 from the left and 30 from the pad top, size 212 × 162, e.g. (140,
            // 4600).
            pickUpZoneCollisionRect = new Rectangle(140, TotalMapHeight - 520, pickUpZoneSourceRect.Width - 300, pickUpZoneSourceRect.Height - 70);

            // The flare points are offsets from the pad's top-left, e.g. the first at (194, 4655).
            flareFirePos1 = new Vector2(pickUpZoneRect.Left + 194, pickUpZoneRect.Top + 85);
            flareFirePos2 = new Vector2(pickUpZoneRect.Left + 298, pickUpZoneRect.Top + 68);
            flareFirePos3 = new Vector2(pickUpZoneRect.Left + 171, pickUpZoneRect.Top + 127);
            flareFirePos4 = new Vector2(pickUpZoneRect.Left + 308, pickUpZoneRect.Top + 129);

            // These are source rectangles on the cave objects sheet, drawn at fixed spots in the
            // cave map.
            rockPile1Rect = new Rectangle(0, 517, 455, 275);
            rockPile2Rect = new Rectangle(625, 760, 399, 264);

            rocks1 = new Rectangle(256, 870, 348, 153);
            rocks2 = new Rectangle(452, 517, 109, 94);
            rocks3 = new Rectangle(515, 1020, 165, 213);
            rocks4 = new Rectangle(680, 1030, 112, 100);

            //tent stuff
            tentClosedAlpha = 1;
            tentOpenAlpha = 1;

            // The tent interior art starts 60 left of and 410 above the outdoor tent, giving (780,
            // 440).
            tentInsidePos = new Vector2(tentPos.X - 60, tentPos.Y - 410);
            // The walkable interior is (795, 660, 265, 452), so its bottom edge is Y 1112.
            tentInsideRect = new Rectangle((int)tentInsidePos.X + 15, (int)tentInsidePos.Y + 220, 265, 452);
            // This reads Player.PlayerRect's height, so that static must already be set when
            // LoadContent runs. The strip lies PlayerRect.Height − 100 above the interior bottom.
            tentExitCollisionRect = new Rectangle(tentInsideRect.Left, tentInsideRect.Bottom - (Player.PlayerRect.Height - 100), 250, 10);
            // This works out to (860, 860, 88, 76), over the entrance of the tent sprite at (840,
            // 850).
            tentEnterCollisionRect = new Rectangle((int)tentPos.X + 20, (int)tentPos.Y + 10, 88, 76);

            sleepingBagPos = new Vector2(830, 730);
            tentObjsPos = new Vector2(830, 640);

            binocsPos = new Vector2(1025, 870);
            binocsOrigin = new Vector2(44, 24);
            // The origin is the centre of the 88 × 48 sprite, so subtracting it gives the top-left
            // (981, 846).
            binocsCollisionRect = new Rectangle((int)(binocsPos.X - binocsOrigin.X), (int)(binocsPos.Y - binocsOrigin.Y), 88, 48);

            cellIconPos = new Vector2(925, 655);
            cellIconOrigin = new Vector2(18, 34);
            // In the same way, the 36 × 68 icon centred at (925, 655) gives a top-left of (907,
            // 621).
            cellCollisionRect = new Rectangle((int)(cellIconPos.X - cellIconOrigin.X), (int)(cellIconPos.Y - cellIconOrigin.Y), 36, 68);

            base.LoadContent();
        }

        /// <summary>
        /// Cave and ground maps take different branches. The cave gets wall collisions and a
        /// distance-to-river sound measured along X; the ground gets a river sound measured along
        /// Y, volcano collision and flare particles.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
            {
                //for Player 1
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect1);
                // Each call pushes player 1 out of one rectangle by the minimum translation.
                // Walls, rails and the posts C1, C2, C5 and C6 use the rock rectangle. Block 16,
                // the den boxes and the posts C3, C4, C7 and C8 use the full collision rectangle.
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect2);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect21);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect22);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect23);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect24);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect3);
                
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect4);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect5);
                
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect6);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect7);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect8);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect9);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect10);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect11);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect12);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect13);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect14);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRect15);
                
                CaveCollisions(Player.PlayerCollisionRect, caveMapCollisionRect16);
                
                CaveCollisions(Player.PlayerCollisionRect, caveMapCollisionRectB1);
                CaveCollisions(Player.PlayerCollisionRect, caveMapCollisionRectB2);
                CaveCollisions(Player.PlayerCollisionRect, caveMapCollisionRectB3);
                CaveCollisions(Player.PlayerCollisionRect, caveMapCollisionRectB4);
                CaveCollisions(Player.PlayerCollisionRect, caveMapCollisionRectB5);
                CaveCollisions(Player.PlayerCollisionRect, caveMapCollisionRectB6);
                CaveCollisions(Player.PlayerCollisionRect, caveMapCollisionRectB7);
                CaveCollisions(Player.PlayerCollisionRect, caveMapCollisionRectB8);

                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRectC1);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRectC2);
                CaveCollisions(Player.PlayerCollisionRect, caveMapCollisionRectC3);
                CaveCollisions(Player.PlayerCollisionRect, caveMapCollisionRectC4);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRectC5);
                CaveCollisions(Player.PlayerRockCollisionRect, caveMapCollisionRectC6);
                CaveCollisions(Player.PlayerCollisionRect, caveMapCollisionRectC7);
                CaveCollisions(Player.PlayerCollisionRect, caveMapCollisionRectC8);

                //for player 2
                if (StaticGameVariables.Is2Player)
                {
                    // This is the same set for player 2 with the same rectangle choice, through
                    // CaveCollisions2, which moves Player2.
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect1);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect2);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect21);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect22);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect23);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect24);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect3);
                    
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect4);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect5);

                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect6);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect7);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect8);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect9);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect10);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect11);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect12);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect13);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect14);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRect15);
                    
                    CaveCollisions2(Player2.PlayerCollisionRect, caveMapCollisionRect16);

                    CaveCollisions2(Player2.PlayerCollisionRect, caveMapCollisionRectB1);
                    CaveCollisions2(Player2.PlayerCollisionRect, caveMapCollisionRectB2);
                    CaveCollisions2(Player2.PlayerCollisionRect, caveMapCollisionRectB3);
                    CaveCollisions2(Player2.PlayerCollisionRect, caveMapCollisionRectB4);
                    CaveCollisions2(Player2.PlayerCollisionRect, caveMapCollisionRectB5);
                    CaveCollisions2(Player2.PlayerCollisionRect, caveMapCollisionRectB6);
                    CaveCollisions2(Player2.PlayerCollisionRect, caveMapCollisionRectB7);
                    CaveCollisions2(Player2.PlayerCollisionRect, caveMapCollisionRectB8);

                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRectC1);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRectC2);
                    CaveCollisions2(Player2.PlayerCollisionRect, caveMapCollisionRectC3);
                    CaveCollisions2(Player2.PlayerCollisionRect, caveMapCollisionRectC4);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRectC5);
                    CaveCollisions2(Player2.PlayerRockCollisionRect, caveMapCollisionRectC6);
                    CaveCollisions2(Player2.PlayerCollisionRect, caveMapCollisionRectC7);
                    CaveCollisions2(Player2.PlayerCollisionRect, caveMapCollisionRectC8);

                    // Player 2's cave river sound is live only east of X 4000.
                    if (Player2.PlayerPos.X > 4000)
                    {
                        // Only X counts, measured from 7392, the river strip's left edge plus
                        // 1024.
                        Player2ToRiverDist = MathHelper.Distance(Player2.PlayerPos.X, 7392);
                        // The first frame in the zone fetches and starts a new cue and then
                        // applies its volume.
                        if (riverSoundCue2 == null)
                        {
                            riverSoundCue2 = audioManager.GetCue("CaveRiver2");
                            riverSoundCue2.Play();
                            CaveRiverVolAdjust2(Player2ToRiverDist);

                            audioManager.RiverVolume2(riverVolAdjust2);
                        }

                        else
                        {
                            // Resume restarts a cue that CaveRiverVolAdjust2 paused at zero
                            // volume, then the new volume is applied.
                            riverSoundCue2.Resume();
                            CaveRiverVolAdjust2(Player2ToRiverDist);

                            audioManager.RiverVolume2(riverVolAdjust2);
                        }
                    }
                    else if (riverSoundCue2 != null)
                    {
                        // Leaving the zone stops and disposes the cue and clears the field, so the
                        // next entry fetches a fresh one.
                        riverSoundCue2.Stop(AudioStopOptions.Immediate);
                        riverSoundCue2.Dispose();
                        riverSoundCue2 = null;
                    }
                }

                //for Player 1
                if (Player.PlayerPos.X > 4000)
                {
                    // For example, X 5000 gives a distance of 2392 and a volume of 1 − 2392/3000 ≈
                    // 0.20. X 4200 gives 3192, which clamps to 0 and pauses the cue.
                    PlayerToRiverDist = MathHelper.Distance(Player.PlayerPos.X, 7392);
                    if (riverSoundCue == null)
                    {
                        riverSoundCue = audioManager.GetCue("CaveRiver");
                        riverSoundCue.Play();
                        CaveRiverVolAdjust(PlayerToRiverDist);

                        audioManager.RiverVolume(riverVolAdjust);
                    }

                    else
                    {
                        // A cue already held is resumed each frame so a pause from zero volume
                        // lifts once the player comes closer.
                        riverSoundCue.Resume();
                        CaveRiverVolAdjust(PlayerToRiverDist);

                        audioManager.RiverVolume(riverVolAdjust);
                    }
                }
                else if (riverSoundCue != null)
                {
                    // Crossing back west of X 4000 releases player 1's cue entirely.
                    riverSoundCue.Stop(AudioStopOptions.Immediate);
                    riverSoundCue.Dispose();
                    riverSoundCue = null;
                }
            }


            else
            {
                // The ground river sound is live below Y = height − 1500, e.g. 3620.
                if (Player.PlayerPos.Y > (TotalMapHeight - 1500))
                {
                    // Distance is measured to the water line at height − 256, e.g. 4864 − Y.
                    // Standing on or past the line gives zero or less, which RiverVolAdjust treats
                    // as full volume.
                    PlayerToRiverDist = (TotalMapHeight - 256) - Player.PlayerPos.Y;
                    if (riverSoundCue == null)
                    {
                        riverSoundCue = audioManager.GetCue("River");
                        riverSoundCue.Play();
                        RiverVolAdjust(PlayerToRiverDist);
                    }

                    else
                    {
                        // The held cue is resumed and its volume recomputed and sent every frame.
                        riverSoundCue.Resume();
                        RiverVolAdjust(PlayerToRiverDist);

                        audioManager.RiverVolume(riverVolAdjust);
                    }
                }
                else if (riverSoundCue != null)
                {
                    // Leaving the band releases player 1's cue so a fresh one is fetched on
                    // return.
                    riverSoundCue.Stop(AudioStopOptions.Immediate);
                    riverSoundCue.Dispose();
                    riverSoundCue = null;
                }

                //player2
                if (StaticGameVariables.Is2Player)
                {
                    // Player 2 gets the same band and distance rule with its own cue and volume.
                    if (Player2.PlayerPos.Y > (TotalMapHeight - 1500))
                    {
                        Player2ToRiverDist = (TotalMapHeight - 256) - Player2.PlayerPos.Y;
                        if (riverSoundCue2 == null)
                        {
                            riverSoundCue2 = audioManager.GetCue("River2");
                            riverSoundCue2.Play();
                            RiverVolAdjust2(Player2ToRiverDist);
                        }

                        else
                        {
                            riverSoundCue2.Resume();
                            RiverVolAdjust2(Player2ToRiverDist);

                            audioManager.RiverVolume2(riverVolAdjust2);
                        }
                    }
                    else if (riverSoundCue2 != null)
                    {
                        riverSoundCue2.Stop(AudioStopOptions.Immediate);
                        riverSoundCue2.Dispose();
                        riverSoundCue2 = null;
                    }
                }

                // The volcano exists only on the ground map, so its collision runs only in this
                // branch.
                VolcanoPlayerCollision();

                // Each flare point feeds its fire and its smoke emitter, which share the same four
                // positions.
                if (PickUpZoneFlaresOn)
                {
                    UpdateFlarefire1(flareFirePos1);
                    UpdateFlarefire2(flareFirePos2);
                    UpdateFlarefire3(flareFirePos3);
                    UpdateFlarefire4(flareFirePos4);

                    UpdateFlareSmoke1(flareFirePos1);
                    UpdateFlareSmoke2(flareFirePos2);
                    UpdateFlareSmoke3(flareFirePos3);
                    UpdateFlareSmoke4(flareFirePos4);
                }
            }

            base.Update(gameTime);
        }

        #region Draw

        /// <summary>
        /// The world is drawn through viewport 1 with the first camera, then again through viewport
        /// 2 with the second camera when split screen is on. Everything in DrawTerrain therefore
        /// runs twice per frame in split screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            GraphicsDevice.Viewport = Engine.viewPort1;
            DrawTerrain(gameTime, ScreenManager.Camera.Transform);

            if (StaticGameVariables.IsSplitScreenOn)
            {
                GraphicsDevice.Viewport = Engine.viewPort2;
                DrawTerrain(gameTime, ScreenManager.Camera2.Transform);
            }

            base.Draw(gameTime);
        }    

        /// <summary>
        /// This draws the whole world in world units through cameraTransform. Every batch uses
        /// Deferred sorting, which draws sprites in call order and ignores layerDepth, so later
        /// calls cover earlier ones. On the ground map the order is ground, mountains, river bank,
        /// scenery, volcano base, tree trunks, tent, cave mouth, pick-up pad and tent interior,
        /// then the water in its own batch.
        /// </summary>
        public void DrawTerrain(GameTime gameTime, Matrix cameraTransform)
        {
            #region Cave Map Drawing

            if (StaticGameStates.mapState == StaticGameStates.MapState.CaveMap)
            {

                // A 20 × 10 grid of the cave sheet's 512 square covers the 10240 × 5120 map
                // underneath everything. Areas that use the transparent tile 1 show this base.
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, cameraTransform);
                for (int x = 0; x < mapWidth; x++)
                {
                    for (int y = 0; y < mapHeight; y++)
                    {
                        spriteBatch.Draw(caveObjectsSheet, new Vector2(
                            x * caveSourceBase.Width, y * caveSourceBase.Height),
                            caveSourceBase,
                            new Color(255, 255, 255, 255), 0, Vector2.One, 1.0f, 0, 1);
                    }
                }
                spriteBatch.End();

                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, cameraTransform);
                // The refraction effect samples the displacement texture from slot 1, so it is
                // bound before the effect begins.
                Game.GraphicsDevice.Textures[1] = waterDisplacementTex;
                // At speed 0.05 the scroll completes a circle every 2π/0.05 ≈ 126 seconds.
                waterEffect.Parameters["DisplacementScroll"].SetValue(MoveInCircle(gameTime, 0.05f));

                waterEffect.Begin();
                waterEffect.CurrentTechnique.Passes[0].Begin();

                int caveWaterYMove = 0;
                // There are 21 rows, i = 2 to 22. Row Y is 256i − 60(i − 2): 512, 708, … 4432.
                // Each row overlaps the one above by 60.
                for (int i = 2; i < 23; i++)
                {
                    // There are eight columns. Each overlaps its neighbour by 50, except the last,
                    // which overlaps by 150: offsets 0, 206, 412, 618, 824, 1030, 1236 and 1342.
                    // The strip ends at 6368 + 1342 + 256 = 7966, just inside the wall at X 8000.
                    spriteBatch.Draw(caveWaterTex, new Vector2(caveWaterXStart, (i * 256) - caveWaterYMove), caveWaterSourceRect, Color.White, 0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(caveWaterTex, new Vector2(caveWaterXStart + 256 - 50, (i * 256) - caveWaterYMove), caveWaterSourceRect, Color.White, 0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(caveWaterTex, new Vector2(caveWaterXStart + 512 - 100, (i * 256) - caveWaterYMove), caveWaterSourceRect, Color.White, 0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(caveWaterTex, new Vector2(caveWaterXStart + 768 - 150, (i * 256) - caveWaterYMove), caveWaterSourceRect, Color.White, 0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(caveWaterTex, new Vector2(caveWaterXStart + 1024 - 200, (i * 256) - caveWaterYMove), caveWaterSourceRect, Color.White, 0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(caveWaterTex, new Vector2(caveWaterXStart + 1280 - 250, (i * 256) - caveWaterYMove), caveWaterSourceRect, Color.White, 0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(caveWaterTex, new Vector2(caveWaterXStart + 1536 - 300, (i * 256) - caveWaterYMove), caveWaterSourceRect, Color.White, 0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 1f);
                    spriteBatch.Draw(caveWaterTex, new Vector2(caveWaterXStart + 1792 - 450, (i * 256) - caveWaterYMove), caveWaterSourceRect, Color.White, 0f, new Vector2(0, 0), 1.0f, SpriteEffects.None, 1f);

                    caveWaterYMove += 60;
                }
                waterEffect.CurrentTechnique.Passes[0].End();
                waterEffect.End();
                spriteBatch.End();

                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, cameraTransform);
                // tileMap is indexed [row, column], so dimension 1 gives the 10 columns and
                // dimension 0 the 5 rows.
                tileMapWidth = tileMap.GetLength(1);
                tileMapHeight = tileMap.GetLength(0);

                // The walk is column by column, top to bottom. That order decides which tile last
                // sets RockWallRect.
                for (int x = 0; x < tileMapWidth; ++x)
                {
                    for (int y = 0; y < tileMapHeight; ++y)
                    {
                        int tile = tileMap[y, x];
                        // The tile number indexes tileTextures directly, so any value in tileMap
                        // must be from 0 to 26.
                        backgroundTexture = tileTextures[tile];

                        //when the tile spins, converts them to the WorldTileDimensions for collision purpose
                        if (tile == 4 || tile == 2 || tile == 9 || tile == 10 || tile == 22)
                        {
                            // Vertically flipped tiles also set RockWallRect to their cell with
                            // the top 170 units trimmed. For example, tile 22 at column 6, row 0
                            // gives (6144, 170, 1024, 854).
                            flip = SpriteEffects.FlipVertically;
                            RockWallRect = new Rectangle(x * tileWidth, y * tileHeight + 170, tileWidth, tileHeight - 170);
                            caveEntranceRect = new Rectangle(x * tileWidth, y * tileHeight + 170, tileWidth, tileHeight - 170);
                        }
                        else if (tile == 12 || tile == 14 || tile == 15 || tile == 17 || tile == 23)
                        {
                            // The right-hand copies of paired tiles, such as bridge 12 beside 11
                            // and ledge 14 beside 13, are mirrored so the pair joins.
                            flip = SpriteEffects.FlipHorizontally;
                        }
                        else
                        {
                            flip = SpriteEffects.None;
                        }

                        // Tiles 8 and 26 turn a quarter counter-clockwise, 16 and 20 a quarter
                        // clockwise, and 18, 19 and 24 a half turn. The others stay upright.
                        if (tile == 8 || tile == 26)
                        {
                            tileRotation = -MathHelper.PiOver2;
                        }
                        else if (tile == 16 || tile == 20)
                        {
                            tileRotation = +MathHelper.PiOver2;
                        }
                        else if (tile == 18 || tile == 24)
                        {
                            tileRotation = MathHelper.Pi;
                        }
                        else if (tile == 19)
                        {
                            tileRotation = -MathHelper.Pi;
                        }
                        else
                        {
                            tileRotation = 0.0f;
                        }

                        // The destination rectangle is placed at the cell corner plus the 512
                        // origin. The tile's centre therefore lands on the cell centre and, after
                        // rotation, still fills the cell. For example, column 2, row 1 centres at
                        // (2560, 1536).
                        spriteBatch.Draw(backgroundTexture,
                            new Rectangle(
                                x * tileWidth + (int)tileOrigin.X,
                                y * tileHeight + (int)tileOrigin.Y,
                                tileWidth, tileHeight),
                            null, Color.White, tileRotation, tileOrigin,
                            flip, 1.0f);
                    }
                }

                // The rock piles are drawn after the tiles, in the same batch, so they sit on top
                // of the wall art near the passage mouth and the den.
                spriteBatch.Draw(caveObjectsSheet, new Vector2(3360, 1600), rockPile1Rect, Color.White);
                spriteBatch.Draw(caveObjectsSheet, new Vector2(3360, 2220), rockPile2Rect, Color.White);
                spriteBatch.Draw(caveObjectsSheet, new Vector2(1440, 1820), rocks1, Color.White);
                spriteBatch.Draw(caveObjectsSheet, new Vector2(1160, 1830), rocks2, Color.White);
                // This uses a rock piece mirrored vertically, placed at the top-left corner of the
                // first den box.
                spriteBatch.Draw(caveObjectsSheet, new Vector2(8300, 1100), rocks4, Color.White, 0, new Vector2(0, 0), 1, SpriteEffects.FlipVertically, 0);
                spriteBatch.Draw(caveObjectsSheet, new Vector2(8800, 1950), rocks2, Color.White);

                spriteBatch.End();
            }
            #endregion

            else
            {
                // This starts at 1 and gets a time-based pulse added below. It scales the tent and
                // the two pick-up icons.
                float pulseVal = 1;

                //first draw the ground
                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, cameraTransform);
                // The 20 × 10 grid of the 512 ground square covers the whole 10240 × 5120 map.
                for (int x = 0; x < mapWidth; x++)
                {
                    for (int y = 0; y < mapHeight; y++)
                    {
                        spriteBatch.Draw(mapObjectsSheet, new Vector2(
                            x * groundSourceBase.Width, y * groundSourceBase.Height),
                            groundSourceBase,
                            Color.White, 0, Vector2.One, 1.0f, 0, 1);
                    }
                }


                // Within each slot, Top2 is drawn after Top1 and covers it where they overlap.
                for (int i = 0; i < numOfTopMountains; i++)
                {
                    spriteBatch.Draw(mountainSheet, new Vector2(Mountains[i].MountainTop1Pos.X, Mountains[i].MountainTop1Pos.Y), Mountains[i].Mountain1SourceRect, Color.White);
                    spriteBatch.Draw(mountainSheet, new Vector2(Mountains[i].MountainTop2Pos.X, Mountains[i].MountainTop2Pos.Y), Mountains[i].Mountain2SourceRect, Color.White);
                }

                // The random columns are drawn first so the fixed columns cover them.
                for (int i = 0; i < numOfSideMountains; i++)
                {
                    spriteBatch.Draw(mountainSheet, new Vector2(Mountains[i].MountainLeftSide2Pos.X, Mountains[i].MountainLeftSide2Pos.Y), Mountains[i].Mountain2SourceRect, Color.White);
                    spriteBatch.Draw(mountainSheet, new Vector2(Mountains[i].MountainLeftSide1Pos.X, Mountains[i].MountainLeftSide1Pos.Y), Mountains[i].Mountain1SourceRect, Color.White);

                    spriteBatch.Draw(mountainSheet, new Vector2(Mountains[i].MountainRightSide2Pos.X, Mountains[i].MountainRightSide2Pos.Y),
                        Mountains[i].Mountain2SourceRect, Color.White);
                    spriteBatch.Draw(mountainSheet, new Vector2(Mountains[i].MountainRightSide1Pos.X, Mountains[i].MountainRightSide1Pos.Y),
                        Mountains[i].Mountain1SourceRect, Color.White);
                }


                // Each strip steps 764 − 32 = 732 units, so strip i starts at 732i. The 15 strips
                // reach X 10248 and overlap their neighbours by 32.
                int offsetSmaller = 0;
                for (int i = 0; i < numOfRiverBank + 2; i++)
                {
                    spriteBatch.Draw(mapObjectsSheet,
                        new Vector2(i * 764 - offsetSmaller, TotalMapHeight - 380),
                        new Rectangle(0, 1840, 764, 208),
                        Color.White);

                    offsetSmaller += 32;
                }

                double time = gameTime.TotalGameTime.TotalSeconds;
                float val = (float)System.Math.Sin(time * 6) + 1;
                // sin(6t) + 1 runs from 0 to 2, so pulseVal swings from 1.0 to 1.1 about once
                // every 2π/6 ≈ 1.05 seconds.
                pulseVal += val * 0.05f;

                for (int i = 0; i < backObjects.Length; i++)
                {
                    // The objects are drawn in array order with each one's flip. Later entries
                    // cover earlier ones where they overlap.
                    spriteBatch.Draw(mapObjectsSheet, backObjects[i].Position, backObjects[i].SourceRect, Color.White, 0, Vector2.One, 1.0f, backObjects[i].Flip, 0);
                }


                // Only the part below row 300 is drawn here, stretched to the source height and
                // placed 300 below VolcanoRect's top.
                spriteBatch.Draw(Volcano, new Rectangle(VolcanoRect.X, VolcanoRect.Y + volcanoBottomSourceRect.Y, VolcanoRect.Width, volcanoBottomSourceRect.Height), volcanoBottomSourceRect, Color.White);


                for (int i = 0; i < FrontOfPlayer.Trees.Length; i++)
                {
                    if (FrontOfPlayer.Trees[i].TrunkShadow)
                    {
                        // The shadow reuses the trunk art in black at alpha 100, tilted 15
                        // degrees. Its origin is the trunk's bottom centre, so it pivots at the
                        // tree's base.
                        spriteBatch.Draw(mapObjectsSheet, new Vector2(FrontOfPlayer.Trees[i].TreeRect.Center.X, FrontOfPlayer.Trees[i].TreeRect.Bottom),
                        FrontOfPlayer.Trees[i].TrunkSourceRect, new Color(0, 0, 0, 100),
                        MathHelper.ToRadians(15), new Vector2(FrontOfPlayer.Trees[i].TrunkWidth / 2f, FrontOfPlayer.Trees[i].TrunkHeight), 1.0f, 0, 0);
                    }

                    spriteBatch.Draw(mapObjectsSheet, new Vector2(FrontOfPlayer.Trees[i].TreeRect.Center.X, FrontOfPlayer.Trees[i].TreeRect.Bottom),
                        FrontOfPlayer.Trees[i].TrunkSourceRect, Color.White,
                        0, new Vector2(FrontOfPlayer.Trees[i].TrunkWidth / 2f, FrontOfPlayer.Trees[i].TrunkHeight), 1.0f, 0, 0);


                }

                //tent mountains
                spriteBatch.Draw(mountainSheet, tentMountainPos, tentMountainSourceRect, Color.White);

                // The tent is drawn from its top-left with pulseVal as scale, so it grows right
                // and down by up to 10 percent.
                spriteBatch.Draw(mapObjectsSheet, tentPos, new Rectangle(1720, 775, 128, 176), Color.White, 0, new Vector2(0, 0), pulseVal, 0, 0f);

                //cave mountains
                spriteBatch.Draw(mountainSheet, caveMountainPos, caveMountainSourceRect, Color.White);
                spriteBatch.Draw(mapObjectsSheet, SOSPos, new Rectangle(770, 1024, 677, 305), Color.White);
                spriteBatch.Draw(mapObjectsSheet, caveOutsidePos, new Rectangle(800, 1330, 352, 248), Color.White);

                spriteBatch.Draw(mapObjectsSheet, campFirePos, new Rectangle(1153, 1330, 168, 100), Color.White);


                spriteBatch.Draw(mountainSheet, pickUpZoneRect, pickUpZoneSourceRect, Color.White);
                // The open-tent interior, sleeping bag and gear fade with tentOpenAlpha. The
                // closed cover drawn last, with tentClosedAlpha, hides them while it is opaque.
                spriteBatch.Draw(mapObjectsSheet, tentInsidePos, new Rectangle(1448, 1156, 300, 892), new Color(1, 1, 1, tentOpenAlpha));
                spriteBatch.Draw(mapObjectsSheet, sleepingBagPos, new Rectangle(1644, 780, 76, 156), new Color(1, 1, 1, tentOpenAlpha));
                spriteBatch.Draw(mapObjectsSheet, tentObjsPos, new Rectangle(1368, 780, 187, 184), new Color(1, 1, 1, tentOpenAlpha));
                if (tentClosedAlpha <= 0.9f)
                {
                    // Both icons scale with pulseVal around their centre origins, so they pulse in
                    // place over their collision rectangles.
                    spriteBatch.Draw(mapObjectsSheet, binocsPos, new Rectangle(1556, 780, 88, 48), new Color(1, 1, 1, tentOpenAlpha), 0, binocsOrigin, pulseVal, 0, 0f);
                    spriteBatch.Draw(mapObjectsSheet, cellIconPos, new Rectangle(1556, 828, 36, 68), new Color(1, 1, 1, tentOpenAlpha), 0, cellIconOrigin, pulseVal, 0, 0f);
                }
                spriteBatch.Draw(mapObjectsSheet, tentInsidePos, new Rectangle(1748, 1156, 300, 892), new Color(1, 1, 1, tentClosedAlpha));

                spriteBatch.End();

                spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None, cameraTransform);
                Game.GraphicsDevice.Textures[1] = waterDisplacementTex;
                // At speed 0.1 the river's displacement circles every 2π/0.1 ≈ 63 seconds, twice
                // as fast as the cave water.
                waterEffect.Parameters["DisplacementScroll"].SetValue(MoveInCircle(gameTime, 0.1f));

                waterEffect.Begin();
                waterEffect.CurrentTechnique.Passes[0].Begin();
                int yMove = 0;
                // The extra tiles make up for the 40-unit overlap per tile. For a 256-wide
                // texture, 40 + 1600/256 + 3 = 40 + 6 + 3 = 49 tiles. They sit at 216i, the last
                // at 10368.
                for (int i = 0; i < numOfWater + (40 * numOfWater / waterTex.Width) + 3; i++)
                {
                    waterDestRect = new Rectangle((i * waterTex.Width) - yMove, TotalMapHeight - 256, waterTex.Width, waterTex.Height);
                    spriteBatch.Draw(waterTex, waterDestRect, null, Color.White, 0f, new Vector2(0, 0), SpriteEffects.None, 1f);
                    // Only player 1 is checked, and only when not idle. Because this runs while
                    // drawing, a frame with split screen on feeds the splash emitter once per
                    // viewport.
                    if (Player.PlayerCollisionRect.Intersects(waterDestRect) && player.animationState != Player.AnimationState.IdleLoop)
                    {
                        waterSplashPos = new Vector2(Player.PlayerCollisionRect.Center.X, Player.PlayerCollisionRect.Bottom);
                        UpdateWaterParticles(waterSplashPos);
                    }

                    yMove += 40;
                }

                // Extra tiles at X −50 and at width − 100 cover both ends of the river.
                spriteBatch.Draw(waterTex, new Vector2(-50, TotalMapHeight - 256), Color.White);
                spriteBatch.Draw(waterTex, new Vector2(TotalMapWidth - 100, TotalMapHeight - 256), Color.White);

                waterEffect.CurrentTechnique.Passes[0].End();
                waterEffect.End();

                spriteBatch.End();
            }



        }

        #endregion

        #region General Methods

        /// <summary>
        /// This returns a unit-circle point at angle time × speed, so the effect's displacement
        /// scroll goes round a circle of radius 1 at a steady rate.
        /// </summary>
        public Vector2 MoveInCircle(GameTime gameTime, float speed)
        {
            double time = gameTime.TotalGameTime.TotalSeconds * speed;
            float x = (float)System.Math.Cos(time);
            float y = (float)System.Math.Sin(time);
            return new Vector2(x, y);
        }

        /// <summary>
        /// At 400 or less, including negative values past the water line, the volume is full.
        /// Beyond that it falls by 1 per 1000 units, e.g. 864 gives 0.136, and from 1000 on it
        /// clamps to 0.
        /// </summary>
        private void RiverVolAdjust(float PlayerToRiverDist)
        {
            if (!riverSoundFadeOut)
            {
                if (PlayerToRiverDist <= 400)
                {
                    riverVolAdjust = 1;
                }
                else
                {
                    riverVolAdjust = 1 - (PlayerToRiverDist / 1000);
                    riverVolAdjust = MathHelper.Clamp(riverVolAdjust, 0f, 1f);
                }
            }
            else
            {
                RiverSoundFadeOut();
            }
        }

        /// <summary>
        /// This is player 2's copy of RiverVolAdjust, using riverSoundFadeOut2 and riverVolAdjust2.
        /// </summary>
        private void RiverVolAdjust2(float Player2ToRiverDist)
        {
            if (!riverSoundFadeOut2)
            {
                if (Player2ToRiverDist <= 400)
                {
                    riverVolAdjust2 = 1;
                }
                else
                {
                    riverVolAdjust2 = 1 - (Player2ToRiverDist / 1000);
                    riverVolAdjust2 = MathHelper.Clamp(riverVolAdjust2, 0f, 1f);
                }
            }
            else
            {
                RiverSoundFadeOut2();
            }
        }

        /// <summary>
        /// The cave uses a wider rule: full volume within 800, then a drop of 1 per 3000. For
        /// example, 1500 gives 0.5, and from 3000 on it clamps to 0.
        /// </summary>
        private void CaveRiverVolAdjust(float PlayerToRiverDist)
        {
            if (!riverSoundFadeOut)
            {
                if (PlayerToRiverDist <= 800)
                {
                    riverVolAdjust = 1;
                }
                else
                {
                    riverVolAdjust = 1 - (PlayerToRiverDist / 3000);
                    riverVolAdjust = MathHelper.Clamp(riverVolAdjust, 0f, 1f);
                }

                // A zero volume pauses a playing cue. Update resumes it the next frame before
                // recomputing, so the pause holds only while the volume is still zero.
                if (riverVolAdjust <= 0 && riverSoundCue != null && riverSoundCue.IsPlaying == true)
                {
                    riverSoundCue.Pause();
                }
            }
            else
            {
                RiverSoundFadeOut();
            }
        }

        /// <summary>
        /// This is player 2's copy of CaveRiverVolAdjust, which pauses riverSoundCue2.
        /// </summary>
        private void CaveRiverVolAdjust2(float Player2ToRiverDist)
        {
            if (!riverSoundFadeOut2)
            {
                if (Player2ToRiverDist <= 800)
                {
                    riverVolAdjust2 = 1;
                }
                else
                {
                    riverVolAdjust2 = 1 - (Player2ToRiverDist / 3000);
                    riverVolAdjust2 = MathHelper.Clamp(riverVolAdjust2, 0f, 1f);
                }

                if (riverVolAdjust2 <= 0 && riverSoundCue2 != null && riverSoundCue2.IsPlaying == true)
                {
                    riverSoundCue2.Pause();
                }
            }
            else
            {
                RiverSoundFadeOut2();
            }
        }

        /// <summary>
        /// Each call lowers the volume by 0.1 and clamps it to zero, so a full-volume cue reaches
        /// zero after ten calls.
        /// </summary>
        private void RiverSoundFadeOut()
        {
            riverVolAdjust -= 0.1f;
            riverVolAdjust = MathHelper.Clamp(riverVolAdjust, 0f, 1f);
        }

        private void RiverSoundFadeOut2()
        {
            riverVolAdjust2 -= 0.1f;
            riverVolAdjust2 = MathHelper.Clamp(riverVolAdjust2, 0f, 1f);
        }    

        /// <summary>
        /// When the rectangles overlap, player 1's position moves by the minimum translation from
        /// GameplayScreen. The rectangles arrive by value and only Player.PlayerPos changes.
        /// </summary>
        private void CaveCollisions(Rectangle Rect1, Rectangle Rect2)
        {
            if (Rect1.Intersects(Rect2))
            {
                Vector2 MTD = GameplayScreen.CalcualteMinimumTranslationDistance(Rect1, Rect2);
                Player.PlayerPos += MTD;
            }
        }

        /// <summary>
        /// This is the same push applied to Player2.PlayerPos, used for player 2's cave collisions.
        /// </summary>
        private void CaveCollisions2(Rectangle Rect1, Rectangle Rect2)
        {
            if (Rect1.Intersects(Rect2))
            {
                Vector2 MTD = GameplayScreen.CalcualteMinimumTranslationDistance(Rect1, Rect2);
                Player2.PlayerPos += MTD;
            }
        }

        /// <summary>
        /// Each active player is pushed out of the volcano's rim strip only, not the whole volcano
        /// rectangle. Player 2 is checked only in two-player games.
        /// </summary>
        public void VolcanoPlayerCollision()
        {
            if (Player.PlayerCollisionRect.Intersects(VolcanoBorderRect))
            {
                Vector2 MTD = GameplayScreen.CalcualteMinimumTranslationDistance(Player.PlayerCollisionRect, VolcanoBorderRect);

                Player.PlayerPos += MTD;
            }

            if (StaticGameVariables.Is2Player)
            {
                if (Player2.PlayerCollisionRect.Intersects(VolcanoBorderRect))
                {
                    Vector2 MTD = GameplayScreen.CalcualteMinimumTranslationDistance(Player2.PlayerCollisionRect, VolcanoBorderRect);

                    Player2.PlayerPos += MTD;
                }
            }
        }

        /// <summary>
        /// Each flare call copies its point into a new vector and adds particles there on its own
        /// emitter. The four fire and four smoke methods differ only in which emitter they feed.
        /// </summary>
        private void UpdateFlarefire1(Vector2 flareFirePos1)
        {
            Vector2 PArticlesPosition = Vector2.Zero;
            PArticlesPosition.X = flareFirePos1.X;
            PArticlesPosition.Y = flareFirePos1.Y;
            flareFire1.AddParticles(PArticlesPosition);

        }

        private void UpdateFlarefire2(Vector2 flareFirePos2)
        {
            Vector2 PArticlesPosition = Vector2.Zero;
            PArticlesPosition.X = flareFirePos2.X;
            PArticlesPosition.Y = flareFirePos2.Y;
            flareFire2.AddParticles(PArticlesPosition);
        }

        private void UpdateFlarefire3(Vector2 flareFirePos3)
        {
            Vector2 PArticlesPosition = Vector2.Zero;
            PArticlesPosition.X = flareFirePos3.X;
            PArticlesPosition.Y = flareFirePos3.Y;
            flareFire3.AddParticles(PArticlesPosition);
        }

        private void UpdateFlarefire4(Vector2 flareFirePos4)
        {
            Vector2 PArticlesPosition = Vector2.Zero;
            PArticlesPosition.X = flareFirePos4.X;
            PArticlesPosition.Y = flareFirePos4.Y;
            flareFire4.AddParticles(PArticlesPosition);
        }

        private void UpdateFlareSmoke1(Vector2 flareFirePos1)
        {
            Vector2 PArticlesPosition = Vector2.Zero;
            PArticlesPosition.X = flareFirePos1.X;
            PArticlesPosition.Y = flareFirePos1.Y;
            flareSmoke1.AddParticles(PArticlesPosition);
        }

        private void UpdateFlareSmoke2(Vector2 flareFirePos2)
        {
            Vector2 PArticlesPosition = Vector2.Zero;
            PArticlesPosition.X = flareFirePos2.X;
            PArticlesPosition.Y = flareFirePos2.Y;
            flareSmoke2.AddParticles(PArticlesPosition);
        }

        private void UpdateFlareSmoke3(Vector2 flareFirePos3)
        {
            Vector2 PArticlesPosition = Vector2.Zero;
            PArticlesPosition.X = flareFirePos3.X;
            PArticlesPosition.Y = flareFirePos3.Y;
            flareSmoke3.AddParticles(PArticlesPosition);
        }

        private void UpdateFlareSmoke4(Vector2 flareFirePos4)
        {
            Vector2 PArticlesPosition = Vector2.Zero;
            PArticlesPosition.X = flareFirePos4.X;
            PArticlesPosition.Y = flareFirePos4.Y;
            flareSmoke4.AddParticles(PArticlesPosition);
        }   

        /// <summary>
        /// Called from the river draw loop with player 1's bottom-centre point, this adds splash
        /// particles there.
        /// </summary>
        public void UpdateWaterParticles(Vector2 waterSplashPos)
        {
            Vector2 PArticlesPosition = Vector2.Zero;
            PArticlesPosition.X = waterSplashPos.X;
            PArticlesPosition.Y = waterSplashPos.Y;
            waterSplash.AddParticles(PArticlesPosition);
        }
        #endregion
    }
    #endregion

}
