/*
 * Shows one on-screen message at a time over gameplay. A start call sets the text, layout offsets,
 * timing and kind of message. Each Update then measures and places the text and steps the fade
 * state machine, and each Draw renders the box, text and button prompt. The messageScreen field
 * goes from MessageUp (fading in) to On, then MessageDown (fading out) and finally Off; at Off the
 * alphas and timer are reset, the static GameMessageOn flag is cleared and the component disables
 * itself. Timed messages close on their own once the timer runs out, while untimed ones show a
 * Continue prompt and wait for messageScreen to be changed from outside.
 */
using System;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Storage;

namespace AcidRainHeroes
{
    /// <summary>
    /// As a DrawableGameComponent, Update and Draw run only while Enabled and Visible are true. The
    /// fade-out switches both off, and neither start method switches them back on, so the caller
    /// has to re-enable the component before each new message.
    /// </summary>
    public class GameMessage : DrawableGameComponent
    {
        /// <summary>
        /// Picks the text and placement used by GameMessageStart, which has one branch for every
        /// value. A few values also change Update and Draw: FinalMissionRescue adds a countdown,
        /// and the two zoom tutorial values swap the A button icon for a trigger icon.
        /// </summary>
        public enum MessageChoice
        {
            FatherAndSonReward,
            InjuredChildReward,
            MotherAndScoutsReward,
            GroupSaveReward,
            MultipleInjuriesReward,
            CaveThroughDarknessReward,
            FinalMissionAchievedMessage,
            FinalMissionDeniedMessage,
            FinalMissionRunForit,
            FinalMissionKilledTheChild,
            FinalMissionRescue,
            CaveEntranceTip,
            EveryOneKilledMap,
            EveryOneKilledCave,
            EveryoneRescued,
            MissionIncomplete,
            OpeningText,
            NoMoreFlares,
            GameSaved,
            GameLoaded,
            GameSaveDisabled,
            FollowChopper,
            ToPickUpzone,
            SurvivalKitAlready,
            TutorialOpening,
            TutorialOpening1,
            TutorialTryZoomOut,
            TutorialTryZoomIn,
            TutorialPressA,
            RainTip,
            ChallengeMissionsComplete

        };

        /// <summary>
        /// Padding in pixels around the measured text that forms backgroundRectangle: 64 on the
        /// left and right, 48 on the top and bottom.
        /// </summary>
        const int hPad = 64;
        const int vPad = 48;

        /// <summary>
        /// Shared batch taken from the game services in the constructor; DrawGameMessage begins and
        /// ends it once per viewport.
        /// </summary>
        SpriteBatch spriteBatch;
   
        ContentManager content;

        ScreenManager screenManager;

        /// <summary>
        /// Chooses layout and drawing. missionDisplay hangs from the top of the safe area and can
        /// carry a coin; GameMessage sits near the bottom in a plain padded box.
        /// </summary>
        MessageType messageType = MessageType.GameMessage;
        /// <summary>
        /// Set only by GameMessageStart. MissionDisplayStart leaves it unchanged, so during a
        /// mission display it still holds the last game message's value.
        /// </summary>
        public MessageChoice messageChoice = MessageChoice.OpeningText;
        
        //game message variables
        string message = "";
        /// <summary>
        /// Full viewport size, captured once in LoadContent. Only its width is used, to shift text
        /// into the left pane in vertical split screen.
        /// </summary>
        Rectangle screenBounds;
        /// <summary>
        /// Safe area captured at load; the text positions and the rescue countdown are placed
        /// relative to it.
        /// </summary>
        Rectangle titleSafeArea;
        string ButtonAString;        
        /// <summary>
        /// Public so input code can mark the prompt as pressed, which selects the pressed icon in
        /// DrawGameMessage. MessageUp clears it on every step, so a press only shows once the
        /// message is fully On.
        /// </summary>
        public bool IsButtonPressed;        
        /// <summary>
        /// When true, the message closes itself after messageDisplayTime seconds and no Continue
        /// prompt is drawn. When false, it stays until messageScreen is set to MessageDown from
        /// outside.
        /// </summary>
        bool timedMessage;        
        /// <summary>
        /// Seconds shown so far. Update adds to it only for timed messages, and MessageReset clears
        /// it at the end of the fade-out.
        /// </summary>
        float messageTimer;
        /// <summary>
        /// Seconds before a timed message starts fading out; for FinalMissionRescue it is also the
        /// countdown's starting value.
        /// </summary>
        float messageDisplayTime;
        /// <summary>
        /// Countdown in seconds for FinalMissionRescue, drawn as a whole number.
        /// </summary>
        float finalMissionCounter;

        /// <summary>
        /// Fade state machine: MessageUp fades in until the box alpha reaches
        /// messageBackAlphaFinal, On holds, MessageDown fades out, and Off means the message is
        /// finished and its values reset.
        /// </summary>
        public enum MessageScreen
        {
            MessageUp,
            MessageDown,
            On,
            Off
        }
        /// <summary>
        /// Public, and the only way an untimed message is closed: inside this class, only the timer
        /// sets MessageDown.
        /// </summary>
        public MessageScreen messageScreen;

        /// <summary>
        /// Optional coin sprite for mission display. Null means no coin is drawn and the box gets
        /// no extra width.
        /// </summary>
        Texture2D coinStill;
        /// <summary>
        /// Extra box width for the coin, 45 or 0. DrawGameMessage assigns it after the box has
        /// already been drawn, so each draw uses the value from the previous draw call.
        /// </summary>
        int coinOffset;
        /// <summary>
        /// Per-message nudge in pixels added to the computed text position; each start call sets
        /// it.
        /// </summary>
        int messageOffsetX;
        int messageOffsetY;

        //rendering          
        Texture2D messageBoxTexture;  
        /// <summary>
        /// messageFont carries the message text and the countdown; labelFont carries the Continue
        /// label, drawn at half scale.
        /// </summary>
        SpriteFont messageFont;
        SpriteFont labelFont;
        
        /// <summary>
        /// Current box opacity. It rises by 0.07 per update up to messageBackAlphaFinal and falls
        /// back to zero, and its value decides when MessageDown ends.
        /// </summary>
        float messageBackAlpha;
        float messageBackAlphaShadow;
        /// <summary>
        /// Box opacity that ends the fade-in. Starting from zero, 0.07 steps cross it on the
        /// twelfth update, at 0.84.
        /// </summary>
        float messageBackAlphaFinal = 0.8f;    
        float messageTextAlpha;
        float messageTextAlphaShadow;
        
        //compute values
        Vector2 textSize;
        Vector2 textOrigin;
        /// <summary>
        /// Top-left of the text for the current frame, recomputed every Update from the message
        /// size, the message type and the split-screen state.
        /// </summary>
        Vector2 textPosition;
        /// <summary>
        /// Box around the text, padded by hPad and vPad and rebuilt every Update; the box, coin and
        /// prompt are all placed from it.
        /// </summary>
        Rectangle backgroundRectangle;


        #region Initialization

        /// <summary>
        /// Takes the SpriteBatch and ContentManager from the game services, so both must be
        /// registered there before this component loads content or draws.
        /// </summary>
        public GameMessage(Game game, ScreenManager screenManager)
            : base(game)
        {
            this.screenManager = screenManager;
            spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            content = (ContentManager)game.Services.GetService(typeof(ContentManager));     
        }


        public override void Initialize()
        {
            base.Initialize();
        }

                
        /// <summary>
        /// Loads the box texture and both fonts and captures the viewport bounds. These are not
        /// refreshed later, so a later change of resolution keeps the old layout.
        /// </summary>
        protected override void LoadContent()
        {
            //get correct boundaries no matter what resolution we're using
            screenBounds = new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            titleSafeArea = GraphicsDevice.Viewport.TitleSafeArea;

            //load content from game property            
            
            messageBoxTexture = content.Load<Texture2D>("Fonts/MessageCloud");
            messageFont = content.Load<SpriteFont>("Fonts/Parma28");
            labelFont = content.Load<SpriteFont>("Fonts/DayRoman36");  

            // Label drawn beside the button icon on untimed messages.
            ButtonAString = "Continue";

            base.LoadContent();
        }


        
        #endregion

        #region GameMessageCalls
        /// <summary>
        /// Starts a mission text with an optional coin. It zeroes the offsets and begins the
        /// fade-in, but keeps the current messageTimer and alphas, which only MessageReset clears
        /// at the end of a fade-out.
        /// </summary>
        public void MissionDisplayStart(string mission, bool timedMessage, float messageDisplayTime, Texture2D coinStill)
        {
            message = mission;
            this.timedMessage = timedMessage;
            this.messageDisplayTime = messageDisplayTime;
            this.coinStill = coinStill;

            // No nudge, so mission text lands exactly at the computed top-center spot.
            messageOffsetX = 0;
            messageOffsetY = 0;

            messageType = MessageType.missionDisplay;
            messageScreen = MessageScreen.MessageUp;

            // Raised here and cleared again by the shutdown paths in Update and MessageDown.
            GameplayScreen.GameMessageOn = true;

        }

        /// <summary>
        /// Fills message and the x and y offsets from the chosen value through a run of independent
        /// if blocks, one per enum value. It then switches to game-message layout and starts the
        /// fade-in. Like MissionDisplayStart, it keeps the current timer and alphas, so a call made
        /// during a fade carries on from those values.
        /// </summary>
        public void GameMessageStart(MessageChoice messageChoice, bool timedMessage, float messageDisplayTime)
        {
            this.messageChoice = messageChoice;
            this.timedMessage = timedMessage;
            this.messageDisplayTime = messageDisplayTime;

            if (this.messageChoice == MessageChoice.OpeningText)
            {
                message = "Seeking refuge from the hustle and bustle of daily life,\n" +
                    "on a solitary vacation somewhere in the mountains,\n" +
                    "you are asleep in your tent as the sun rises, a new day dawning.\n" +
                    "But on this day nature has other plans.\nYou will be tested and challenged.\n" +
                    "Becoming a hero....well....that's up to you.";
                // Raised 300 pixels from the bottom-anchored position, so the long opening text
                // sits higher on screen.
                messageOffsetX = 0; messageOffsetY = -300;
            }
            if (this.messageChoice == MessageChoice.FollowChopper)
            {
                message = "Follow the chopper.\nFind the survivors.";
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.ToPickUpzone)
            {
                message = "Lead the survivors\nto the pickup zone.\nRescue them all to\ncomplete the mission.";
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.EveryOneKilledMap)
            {
                // Picks one of five hints; the switch has a case for each index from 0 through 4.
                int f = Engine.Random.Next(5);
                switch (f)
                {
                    case 0:
                        message = "Everyone is dead!\n" + "Maybe if I slow down a little...";
                        break;

                    case 1:
                        message = "They're all dead!\n" + "I should Zoom out for a better\n" + "view of my surroundings, figure\n" + "out where the trees are and then\n" + "zoom back in and use them for cover.";
                        break;
                    case 2:
                        message = "I've killed everyone!\n" + "I should remember that the\n" + "rain is heavier when I zoom out\n" + "and lighter when I zoom in.";
                        break;
                    case 3:
                        message = "If I need aid, I can throw\n" + "a flare by pressing Y.";
                        break;
                    case 4:
                        message = "I can't believe they're all dead!\n" + "I should Zoom out for a better\n" + "view of my surroundings, figure\n" + "out where the trees are and then\n" + "zoom back in and use them for cover.";
                        break;
                }
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.EveryOneKilledCave)
            {
                // Three variants, with cases 0 through 2.
                int j = Engine.Random.Next(3);
                switch (j)
                {
                    case 0:
                        message = "Everyone is dead!\n" + "I should get out\n" + "of here...Now!";
                        break;
                    case 1:
                        message = "They're all dead!\n" + "It's time to leave this dark\n" + "wet place.  And next time,\n" + "I'll Zoom out for a better\n" + "view of my surroundings.";
                        break;
                    case 2:
                        message = "Everyone is dead!\n" + "I have a flashlight.\n" + "Maybe I should use it.\n" + "But now It's time to go.";
                        break;
                }
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.NoMoreFlares)
            {
                message = "Argh..I'm out of flares.";
                messageOffsetX = 0; messageOffsetY = 0;

            }
            if (this.messageChoice == MessageChoice.GameSaved)
            {
                message = "Game Saved";
                // In vertical split screen the notice is raised 100 pixels. Otherwise it is
                // shifted 500 pixels right of center.
                if (StaticGameVariables.IsSplitScreenOn && StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Vertical)
                {
                    messageOffsetX = 0; messageOffsetY = -100;
                }
                else
                { 
                    messageOffsetX = 500; messageOffsetY = 0;
                }

            }
            if (this.messageChoice == MessageChoice.GameLoaded)
            {
                message = "Game Loaded";
                if (StaticGameVariables.IsSplitScreenOn && StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Vertical)
                {
                    messageOffsetX = 0; messageOffsetY = -100;
                }
                else
                { 
                    messageOffsetX = 500; messageOffsetY = 0;
                }
            }
            if (this.messageChoice == MessageChoice.GameSaveDisabled)
            {
                message = "Auto Save Disabled";
                if (StaticGameVariables.IsSplitScreenOn && StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Vertical)
                {
                    messageOffsetX = 0; messageOffsetY = -100;
                }
                else
                {  
                    messageOffsetX = 400; messageOffsetY = 0;
                }
            }
            if (this.messageChoice == MessageChoice.EveryoneRescued)
            {
                message = "Congratulations!\nYou rescued everyone in the party\nand completed this mission.";
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.MissionIncomplete)
            {
                message = "Mission Incomplete";
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.FatherAndSonReward)
            {
                message = "Congratulations!\nFor rescuing everyone in the party,\nyou have earned the Father Son Bond\nReward and received a flare!";
                messageOffsetX = 0; messageOffsetY = 0;
            }
         
            if (this.messageChoice == MessageChoice.InjuredChildReward)
            {
                message = "Congratulations!\nFor rescuing everyone in the party\nincluding an injured child,\nyou have earned the Minor\nSacrifice Reward and received a flare!";
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.MotherAndScoutsReward)
            {
                message = "Congratulations!\nFor rescuing everyone in the party,\nyou have earned the Eternal Gratitude\nReward...and her deep appreciation :)\nOh yeah....and you received a flare.";
                // Shifted 300 pixels left of center; CaveThroughDarknessReward below uses the same
                // shift.
                messageOffsetX = -300; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.GroupSaveReward)
            {
                message = "Congratulations!\nFor rescuing everyone in the party,\nyou have earned the Needs of the Many\nReward and received a flare!";
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.CaveThroughDarknessReward)
            {
                message = "Congratulations!\nFor rescuing everyone in the party,\nyou have earned the Through the\nDarkness Reward and received a flare!";
                messageOffsetX = -300; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.MultipleInjuriesReward)
            {
                message = "Congratulations!\nFor rescuing everyone in the party\nincluding the injured, you have\nearned the Order of the Cross\nReward and received a flare!";
                messageOffsetX = 0; messageOffsetY = 0;
            }
            
            if (this.messageChoice == MessageChoice.FinalMissionAchievedMessage)
            {
                message = "Congratulations!\nFor collecting all of the meritorious\ncoins and rescuing 20 people, you will\nbegin the final mission.";
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.FinalMissionDeniedMessage)
            {
                message = "To play the final mission,\nyou must collect all 6\nmeritorious coins and rescue\n20 people.\nYou can now replay uncompleted\nmissions.";
                messageOffsetX = 0; messageOffsetY = 0;
            }

            if (this.messageChoice == MessageChoice.FinalMissionRunForit)
            {
                message = "Run for it!!\nRun for the Helicopter!!";
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.FinalMissionKilledTheChild)
            {
                message = "I can't believe I let the child\ndie. Let's try that again";
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.FinalMissionRescue)
            {
                message = "The rescue basket is unstable\nand there's no way to climb\n" +
                "up while carrying the child.\n\nSave the child or save yourself!";
                messageOffsetX = 0; messageOffsetY = 0;
                
                // Seeds the countdown from the display time. Update lowers it only while the
                // message is timed, and Draw shows the truncated value, so a 10 second display
                // reads 9 almost at once and reaches 0 in its last second.
                finalMissionCounter = messageDisplayTime;
            }


            if (this.messageChoice == MessageChoice.CaveEntranceTip)
            { 
                message = "I can use my flashlight\nby moving the right thumbstick.\n" +
                "I can probably use this to fend\noff and kill anything unsavory\nin this deep dark cave.";
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.SurvivalKitAlready)
            {
                message = "You already have a survival\nkit in the valley.\nUse your binoculars to find it.";
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.TutorialOpening)
            {
                message = "           30 SECOND TUTORIAL\n"+
                          "      Acid Rain offers unique gameplay,\n13 progressively challenging missions for only $1\n\n" +
                          "      Use the Zoom Camera to Zoom Out.\nThis gives you a strategic advantage allowing\nyou to see placement of trees and enemies.";
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.TutorialOpening1)
            {
                message = "However, zooming out increases the amount\nof Acid Rain making movement very difficult.\n" +
                          "Pressing A resets zoom to the ideal level of\nrain for movement.\n\n" +
                          "Zoom out, plan your move, press A, move and\ndodge. You are allowed to play at any zoom level.";
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.TutorialTryZoomOut)
            {
                message = "               Try it now.\n    Press Left Trigger to Zoom out.\n\n" +
                          "Note how the rain increases and you\nhave cloud cover obscuring your view.";
                messageOffsetX = 0; messageOffsetY = 0;
            }

            if (this.messageChoice == MessageChoice.TutorialTryZoomIn)
            {
                message = "Press Right Trigger to Zoom in.\n    Don't Zoom too far in.";
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.TutorialPressA)
            {
                message = "Press A to Reset Zoom\nto the ideal Zoom level.";
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.RainTip)
            {
                message = "               One final Tip\n" +
                          "The rain is pure 2D meaning it travels\nfrom the top of the screen to the bottom,\n" +
                          "never hitting the ground.  Trees provide cover.\n\n" +
                          "A mission is complete when you save everyone.\nIncomplete missions are recycled and replayed.\n" +
                          "Collect all 6 rewards and save 20 people\nto qualify for the final heroic mission.";
                messageOffsetX = 0; messageOffsetY = 0;
            }
            if (this.messageChoice == MessageChoice.ChallengeMissionsComplete)
            {
                message = "Congratulations!\nYou've completed all of the\n2 Player Challenge Missions.";
                messageOffsetX = 0; messageOffsetY = 0;
            }

            // Set after the text, so Update uses the bottom-anchored game-message layout.
            messageType = MessageType.GameMessage;
            messageScreen = MessageScreen.MessageUp;
            GameplayScreen.GameMessageOn = true;
        }

        #endregion

        #region Update
        /// <summary>
        /// Runs every frame while enabled: it lays out the text and box, advances the timer, then
        /// runs at most one fade step. The MessageDown branch runs before the MessageUp check, so
        /// once the timer expires the fade-in stops even if it was not finished.
        /// </summary>
        public override void Update(GameTime gameTime)
        {

            // Frame time in seconds, used for both the display timer and the rescue countdown.
            float deltaSeconds = (float)gameTime.ElapsedGameTime.TotalSeconds;
            // Measuring every frame lets the box follow a message that changes while it is shown.
            textSize = messageFont.MeasureString(message);
            textOrigin = messageFont.MeasureString(message) / 2;
            if (messageType == MessageType.missionDisplay)
            {
                //centered for mission display
                
                  if (StaticGameVariables.IsSplitScreenOn && StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Vertical)
                  {
                      // In vertical split, subtracting a quarter of the screen width centers the
                      // text on the left half; a 1280-wide screen with safe center 640 gives a
                      // text center of 320. Mission text hangs from the top, with its top edge
                      // half its height below the safe area's top.
                      textPosition = new Vector2(
                       titleSafeArea.Center.X - (textSize.X / 2) - screenBounds.Width / 4 + messageOffsetX,
                       (titleSafeArea.Top + textSize.Y / 2) + messageOffsetY);
                  }
                  else
                  {
                      textPosition = new Vector2(
                      titleSafeArea.Center.X - (textSize.X / 2) + messageOffsetX,
                      (titleSafeArea.Top + textSize.Y / 2) + messageOffsetY);                         
                  }
            }
            else
            {
                //FOR IN GAME MESSAGES
                
                  if (StaticGameVariables.IsSplitScreenOn && StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Vertical)
                  {
                      // Game messages sit 50 pixels above the safe area's bottom. A safe bottom of
                      // 684 and a text height of 120 put the text top at 514, before the y offset.
                      textPosition = new Vector2(
                          titleSafeArea.Center.X - (textSize.X / 2) - screenBounds.Width / 4 + messageOffsetX,
                          (titleSafeArea.Bottom - (textSize.Y + 50)) + messageOffsetY);
                  }
                  else
                  {
                      textPosition = new Vector2(
                     titleSafeArea.Center.X - (textSize.X / 2) + messageOffsetX,
                     (titleSafeArea.Bottom - (textSize.Y + 50)) + messageOffsetY);
                  }                
                
            }


            // A 400 by 120 text at (500, 514) gives a box at (436, 466) that is 528 wide and 216
            // high.
            backgroundRectangle = new Rectangle(
                (int)textPosition.X - hPad, (int)textPosition.Y - vPad, (int)textSize.X + 2 * hPad, (int)textSize.Y + 2 * vPad);            


            // Only timed messages count time; untimed ones never reach MessageDown from here.
            if (timedMessage == true)
            {
                if (messageChoice == MessageChoice.FinalMissionRescue)
                {
                    // Lowered by the same frame time as the display timer, so the countdown and
                    // the auto close reach their ends together.
                    finalMissionCounter -= deltaSeconds;
                }
                
                messageTimer += deltaSeconds;
                if (messageTimer >= messageDisplayTime)
                {
                    // Reassigned every frame after expiry, which keeps the state at MessageDown
                    // until a shutdown path sets Off.
                    messageScreen = MessageScreen.MessageDown;
                }
                
            }

            // During the mission prelude, the fade-out is tied to the opening camera zoom instead
            // of MessageDown. Each frame the camera is placed at the player start minus (640,
            // 360), from the integer divisions 1920/3 and 1080/3. Its scale then grows by 0.005
            // per update until it reaches 0.3, which takes 40 updates from 0.1.
            if (messageScreen == GameMessage.MessageScreen.MessageDown)
            {
                //on start game
                if (StaticGameStates.missionState == StaticGameStates.MissionState.Prelude)
                {
                     //zoom camera to full screen when mission starts  
                        ScreenManager.Camera.Position.X = GameplayScreen.PlayerStartPos.X - 1920 / 3;
                        ScreenManager.Camera.Position.Y = GameplayScreen.PlayerStartPos.Y - 1080 / 3;

                        // While zooming, the alphas fall more slowly than in MessageDown (0.02
                        // instead of 0.05), so the message fades along with the zoom. The scale,
                        // not the alpha, decides when this ends.
                        if (ScreenManager.Camera.scale < 0.3f)
                        {
                            ScreenManager.Camera.scale += 0.005f;

                            // Each alpha is clamped to 0..1 before its step, so a value that
                            // dipped below zero on the last step is brought back to zero first.
                            messageBackAlpha = MathHelper.Clamp(messageBackAlpha, 0, 1);
                            messageBackAlpha -= 0.02f;
                            messageBackAlphaShadow = MathHelper.Clamp(messageBackAlphaShadow, 0, 1);
                            messageBackAlphaShadow -= 0.1f;
                            messageTextAlpha = MathHelper.Clamp(messageTextAlpha, 0, 1);
                            messageTextAlpha -= 0.02f;
                            messageTextAlphaShadow = MathHelper.Clamp(messageTextAlphaShadow, 0, 1);
                            messageTextAlphaShadow -= 0.1f;
                        }
                        else
                        {
                            // Zoom finished: the same shutdown as MessageDown, plus the two-player
                            // and split-screen steps below, which happen only on this prelude
                            // path.
                            messageScreen = MessageScreen.Off;
                            MessageReset();
                            
                            GameplayScreen.GameMessageOn = false;

                            Enabled = Visible = false;

                            if (StaticGameVariables.Is2Player)
                            {
                                GameplayScreen.checkForPlayer2 = true;
                            }

                            //allow escape to restore split screen after menu is accessed and closed
                            if(!StaticGameVariables.IsAutoSwitchOn)
                            {
                                // Split screen is switched back on only when auto switch is off
                                // and the split button setting is on. The mode is then set to
                                // match the user's vertical or horizontal choice.
                                if (StaticGameVariables.IsSplitScreenButtonOn)
                                {
                                    GameplayScreen.ChangeSplitScreen = true;
                                    StaticGameVariables.IsSplitScreenOn = true;
                                    switch (StaticGameStates.splitScreenUserChoice)
                                    {
                                        case StaticGameStates.SplitScreenUserChoice.Vertical:
                                            StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Vertical;
                                            break;
                                        case StaticGameStates.SplitScreenUserChoice.Horizontal:
                                            StaticGameStates.splitScreenMode = StaticGameStates.SplitScreenMode.Horizontal;
                                            break;
                                    }

                                }
                            }
                        }
                    
                }
                else
                    MessageDown();
            }

            //move message
            if (messageScreen == MessageScreen.MessageUp)
            {
                // MessageUp itself moves the state to On once the box alpha reaches its target.
                MessageUp();
            }

            base.Update(gameTime);
        }

        #endregion


        #region Draw
        
        /// <summary>
        /// Draws the same message into the first viewport and, in split screen, again into the
        /// second, using the same coordinates in each. The device viewport is left on the last one
        /// set.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {   
            //GamePad 1
            GraphicsDevice.Viewport = Engine.viewPort1;
            DrawGameMessage(gameTime);

            //GamePad 2
            if (StaticGameVariables.IsSplitScreenOn)
            {
                GraphicsDevice.Viewport = Engine.viewPort2;
                DrawGameMessage(gameTime);
            }


            base.Draw(gameTime);
        }


        public void DrawGameMessage(GameTime gameTime)
        {
            // Deferred sorting draws in call order, so each shadow is issued before the item that
            // sits on it.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);
            
            // Mission box: a black shadow at full box size offset 20 pixels, then the cloud at the
            // same offset, trimmed 35 wide and 40 high and widened by coinOffset to make room for
            // the coin.
            if (messageType == MessageType.missionDisplay)
            {
                // Draw the animation frame...drawn in main message box rectangle
                spriteBatch.Draw(messageBoxTexture,
                    new Rectangle(
                        (int)backgroundRectangle.X + 20,
                        (int)backgroundRectangle.Y + 20,
                        (int)backgroundRectangle.Width,
                        (int)backgroundRectangle.Height),
                    new Color(0, 0, 0, messageBackAlphaShadow));


                spriteBatch.Draw(messageBoxTexture,
                    new Rectangle(
                        (int)backgroundRectangle.X + 20,
                        (int)backgroundRectangle.Y + 20,
                        (int)backgroundRectangle.Width - 35 + coinOffset,
                        (int)backgroundRectangle.Height - 40),
                    new Color(1f, 1f, 1f, messageBackAlpha));

                // Text is drawn twice: black one pixel down and right as a shadow, then red on
                // top, both at the text alpha.
                spriteBatch.DrawString(messageFont, message, new Vector2(textPosition.X + 1, textPosition.Y + 1), new Color(0, 0, 0, messageTextAlpha));
                spriteBatch.DrawString(messageFont, message, textPosition, new Color(0.92f, 0, 0, messageTextAlpha));

                if(coinStill != null)
                {
                    coinOffset = 45;
                // The coin sits 30 pixels in from the box's right edge at its vertical center,
                // scaled to 0.3 around its own middle. The shadow copy is 5 pixels down and right,
                // with an alpha 0.7 below the box's, such as 0.14 when the box is at 0.84.
                spriteBatch.Draw(coinStill, new Vector2(backgroundRectangle.X + 5 + backgroundRectangle.Width - 30, backgroundRectangle.Center.Y + 5), null, new Color(0, 0, 0, messageBackAlpha - 0.7f), 0, new Vector2(coinStill.Width / 2, coinStill.Height / 2), 0.3f, SpriteEffects.None, 0);

                spriteBatch.Draw(coinStill, new Vector2(backgroundRectangle.X + backgroundRectangle.Width - 30, backgroundRectangle.Center.Y), null, new Color(1f, 1f, 1f, messageBackAlpha), 0, new Vector2(coinStill.Width / 2, coinStill.Height / 2), 0.3f, SpriteEffects.None, 0);
                }
                else
                { 
                    coinOffset = 0;
                }
            }

            else
            {
                // Draw the animation frame...drawn in main message box rectangle
                spriteBatch.Draw(messageBoxTexture,
                    new Rectangle(
                        (int)backgroundRectangle.X + 20,
                        (int)backgroundRectangle.Y + 20,
                        (int)backgroundRectangle.Width,
                        (int)backgroundRectangle.Height),
                    new Color(0, 0, 0, messageBackAlphaShadow));


                // Game messages use the padded box as it is, over the same 20-pixel shadow.
                spriteBatch.Draw(messageBoxTexture, backgroundRectangle, new Color(1f, 1f, 1f, messageBackAlpha));


                spriteBatch.DrawString(messageFont, message, new Vector2(textPosition.X + 1, textPosition.Y + 1), new Color(0, 0, 0, messageTextAlpha));
                spriteBatch.DrawString(messageFont, message, textPosition, new Color(0.92f, 0, 0, messageTextAlpha));

                if (messageChoice == MessageChoice.FinalMissionRescue)
                {
                    // Countdown drawn at double size, 20 pixels left of and 40 above the safe
                    // area's center, again as a shadow under red text.
                    spriteBatch.DrawString(messageFont, (int)finalMissionCounter + "", new Vector2(titleSafeArea.Center.X - 20 + 1, titleSafeArea.Center.Y - 40 + 1), new Color(0, 0, 0, messageTextAlpha), 0, new Vector2(0, 0), 2, SpriteEffects.None, 0);
                    spriteBatch.DrawString(messageFont, (int)finalMissionCounter + "", new Vector2(titleSafeArea.Center.X - 20, titleSafeArea.Center.Y - 40), new Color(0.92f, 0, 0, messageTextAlpha), 0, new Vector2(0, 0), 2, SpriteEffects.None, 0);
                }
            }

            // Only untimed messages show the Continue label and a button icon. Both are placed a
            // third of the box width in from the text's left edge and near the box bottom,
            // measured with the A button's height.
            if (timedMessage == false)
            {
                spriteBatch.DrawString(labelFont, ButtonAString, new Vector2(textPosition.X + backgroundRectangle.Width / 3, textPosition.Y + backgroundRectangle.Height - ScreenManager.ButtonA.Height - 42), new Color(0, 0, 0, messageBackAlpha), 0, new Vector2(0, 0), 0.5f, SpriteEffects.None, 0);

                // The zoom tutorials show the trigger they ask for, and every other untimed
                // message shows the A button. Each icon is swapped for its pressed image while
                // IsButtonPressed is true.
                if (messageChoice == MessageChoice.TutorialTryZoomOut)
                {
                    if (IsButtonPressed)
                    {
                        spriteBatch.Draw(ScreenManager.LeftTriggerPressed, new Vector2(textPosition.X + backgroundRectangle.Width / 3 - 35, textPosition.Y + backgroundRectangle.Height - ScreenManager.ButtonA.Height - 45), null, new Color(255f, 255f, 255f, messageBackAlpha), 0, new Vector2(0, 0), 0.6f, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.Draw(ScreenManager.LeftTrigger, new Vector2(textPosition.X + backgroundRectangle.Width / 3 - 35, textPosition.Y + backgroundRectangle.Height - ScreenManager.ButtonA.Height - 45), null, new Color(255f, 255f, 255f, messageBackAlpha), 0, new Vector2(0, 0), 0.6f, SpriteEffects.None, 0);
                    }

                }
                else if (messageChoice == MessageChoice.TutorialTryZoomIn)
                {
                    if (IsButtonPressed)
                    {
                        spriteBatch.Draw(ScreenManager.RightTriggerPressed, new Vector2(textPosition.X + backgroundRectangle.Width / 3 - 35, textPosition.Y + backgroundRectangle.Height - ScreenManager.ButtonA.Height - 45), null, new Color(255f, 255f, 255f, messageBackAlpha), 0, new Vector2(0, 0), 0.6f, SpriteEffects.None, 0);
                    }
                    else
                    {
                        spriteBatch.Draw(ScreenManager.RightTrigger, new Vector2(textPosition.X + backgroundRectangle.Width / 3 - 35, textPosition.Y + backgroundRectangle.Height - ScreenManager.ButtonA.Height - 45), null, new Color(255f, 255f, 255f, messageBackAlpha), 0, new Vector2(0, 0), 0.6f, SpriteEffects.None, 0);
                    }
 
                }
                else if (IsButtonPressed)
                {
                    spriteBatch.Draw(ScreenManager.ButtonAPressed, new Vector2(textPosition.X + backgroundRectangle.Width / 3 - 35, textPosition.Y + backgroundRectangle.Height - ScreenManager.ButtonA.Height - 45), null, new Color(255f, 255f, 255f, messageBackAlpha), 0, new Vector2(0, 0), 0.6f, SpriteEffects.None, 0);
                }
                else
                {
                    spriteBatch.Draw(ScreenManager.ButtonA, new Vector2(textPosition.X + backgroundRectangle.Width / 3 - 35, textPosition.Y + backgroundRectangle.Height - ScreenManager.ButtonA.Height - 45), null, new Color(255f, 255f, 255f, messageBackAlpha), 0, new Vector2(0, 0), 0.6f, SpriteEffects.None, 0);
                } 
            }

            spriteBatch.End();
        }

        #endregion

        #region Screen Movement

        /// <summary>
        /// One fade-out step per Update: the box and text alphas fall by 0.05 and the shadows by
        /// 0.3, each clamped to 0..1 first. From 0.84 the box needs 17 steps to reach -0.01, and
        /// the following call finds it at or below zero and shuts the message down.
        /// </summary>
        public void MessageDown()
        {
            if (messageBackAlpha > 0)
            {
                messageBackAlpha = MathHelper.Clamp(messageBackAlpha, 0, 1);
                messageBackAlpha -= 0.05f;

                messageBackAlphaShadow = MathHelper.Clamp(messageBackAlphaShadow, 0, 1);
                messageBackAlphaShadow -= 0.3f;

                messageTextAlpha = MathHelper.Clamp(messageTextAlpha, 0, 1);
                messageTextAlpha -= 0.05f;

                messageTextAlphaShadow = MathHelper.Clamp(messageTextAlphaShadow, 0, 1);
                messageTextAlphaShadow -= 0.3f;
            }
            else
            {
                // Off stops further fade steps, and MessageReset zeroes the alphas and timer for
                // the next message. The static flag is then cleared, and the component stops
                // updating and drawing.
                messageScreen = MessageScreen.Off;
                MessageReset();
                
                GameplayScreen.GameMessageOn = false;

                Enabled = Visible = false; 
            }
        }

        /// <summary>
        /// One fade-in step: the box alpha rises 0.07, the text 0.2, and the shadows 0.07 and 0.15,
        /// with the shadows' clamp before the add capped at 0.4. When the box reaches
        /// messageBackAlphaFinal the state becomes On, on the thirteenth call from zero.
        /// </summary>
        private void MessageUp()
        {
            // Cleared on each step, so a press left over from an earlier message does not show the
            // pressed icon during the fade-in.
            IsButtonPressed = false;

            if (messageBackAlpha < messageBackAlphaFinal)
            {
                messageBackAlpha = MathHelper.Clamp(messageBackAlpha, 0, 1);
                messageBackAlpha += 0.07f;

                messageBackAlphaShadow = MathHelper.Clamp(messageBackAlphaShadow, 0, 0.4f);
                messageBackAlphaShadow += 0.07f;

                messageTextAlpha = MathHelper.Clamp(messageTextAlpha, 0, 1);
                messageTextAlpha += 0.2f;

                messageTextAlphaShadow = MathHelper.Clamp(messageTextAlphaShadow, 0, 0.4f);
                messageTextAlphaShadow += 0.15f;
            }
            else
                messageScreen = MessageScreen.On;
        }

        /// <summary>
        /// Returns all fade values and the timer to zero. It is called only when a message
        /// finishes, so the next message fades in from fully transparent.
        /// </summary>
        public void MessageReset()
        {
            messageBackAlpha = 0;
            messageBackAlphaShadow = 0;

            messageTextAlpha = 0;
            messageTextAlphaShadow = 0;

            messageTimer = 0;
        }


        #endregion

        /// <summary>
        /// Layout kinds chosen by the two start methods.
        /// </summary>
        private enum MessageType
        {
            missionDisplay,
            GameMessage
        }

    }
}
