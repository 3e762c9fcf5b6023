/*
 * Shows a fading speech cloud over gameplay and steps it through the numbered lines of one
 * conversation between the helicopter base and the player. DialogBaseHeli starts a conversation:
 * it plays a dial or ring sound, sets the line count and comm state, and raises the global dialog
 * and phone flags on GameplayScreen. Each Update first advances the fade state machine (DialogUp
 * to On, DialogDown to the next line or to Off), then lets the comm-state method pick the text and
 * side for the current line, then recomputes the layout from the measured text. Draw paints the
 * cloud, the text and the button prompts into one or two viewports. Nothing in the class moves the
 * state from On to DialogDown or sets the button flags to true, so a caller must set the public
 * dialogScreen and button fields to advance.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Media;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Content;


namespace AcidRainHeroes
{
    /// <summary>
    /// Runs as a drawable game component; at the end of a conversation it sets its own Enabled and
    /// Visible to false, which stops both Update and Draw until they are turned back on.
    /// </summary>
    public class Dialog : Microsoft.Xna.Framework.DrawableGameComponent
    {
        /// <summary>
        /// Shared objects taken from the game's service container in the constructor; this class
        /// uses them but does not create them.
        /// </summary>
        SpriteBatch spriteBatch;
        ContentManager content;
        AudioManager audioManager;
        /// <summary>
        /// Told to reverse its cell-phone state once the last line of a conversation has faded out.
        /// </summary>
        Player player;

        /// <summary>
        /// Fade state. DialogUp raises opacity each frame, On holds at full opacity, DialogDown
        /// lowers opacity and then moves to the next line or ends, and Off leaves the fade
        /// untouched.
        /// </summary>
        public enum DialogScreen
        {
		    DialogUp, DialogDown, On, Off
	    }
	    /// <summary>
	    /// Public so that code outside the class can switch On to DialogDown, which is the only way
	    /// a shown line is dismissed.
	    /// </summary>
	    public DialogScreen dialogScreen;

        /// <summary>
        /// The conversation a caller asks for. DrawDialog also reads it to pick the two-choice
        /// layout for Decision instead of the Continue/Skip layout.
        /// </summary>
        public enum DialogSequence
        {
            StartUpComm, HeliPlayerDialog1, PlayerToHeliRndCommm,
            FatherAndSon, CaveEntrance, InjuredChild, CaveDeeperStill,
            MotherAndScouts, InjuredMan, GroupSave, CaveDeepEchoes, Spreadout,
            MultipleInjuries, SingleMan, CaveThroughDarkness, FinalMission, Decision,
            BearTrap, EndlessHoard, Trauma
        }
        public DialogSequence dialogSequence;

        /// <summary>
        /// Mirrors DialogSequence but in a different order and with SpreadOut spelled differently.
        /// For example, CaveDeepEchoes has position 10 in DialogSequence and position 12 here, so
        /// casting one enum to the other would pick the wrong conversation. DialogBaseHeli maps
        /// them with explicit comparisons for that reason.
        /// </summary>
        public enum CommsState
        {
            StartUpComm, HeliPlayerDialog1, PlayerToHeliRndCommm, FatherAndSon,
            CaveEntrance, InjuredChild, CaveDeeperStill,
            MotherAndScouts, InjuredMan, GroupSave, SpreadOut, MultipleInjuries,
            CaveDeepEchoes, SingleMan, CaveThroughDarkness, FinalMission, Decision,
            BearTrap, EndlessHoard, Trauma
        }
        /// <summary>
        /// Chooses which text method Update calls each frame.
        /// </summary>
        public CommsState commState;

        /// <summary>
        /// Button labels, assigned in LoadContent. The Child and Yourself pair is drawn only for
        /// the Decision conversation.
        /// </summary>
        string ButtonAString;
        string ButtonBString;
        string ButtonAStringChild;
        string ButtonBStringYourself;

        //bounds
	    Rectangle screenBounds;

        //safe area
	    Rectangle titleSafeArea;

        //viewport size
	    Vector2 viewportSize;

        //measuring text boxes to draw
	    Vector2 textSize;
        Vector2 textOrigin;
        Vector2 textPosition;

        //rectangle drawing
        Rectangle backgroundRectangle;

        /// <summary>
        /// Padding between the text and the edge of the cloud. For example, a 400 by 100 text block
        /// gives a cloud of 528 by 196.
        /// </summary>
        const int hPad = 64;
        const int vPad = 48;

        //Base Options
        public bool IsButtonAPressed = false;
        public bool IsButtonBPressed = false;
        /// <summary>
        /// Becomes true while the last startup line is on screen, and DialogBaseHeli clears it when
        /// HeliPlayerDialog1 starts. Mission1DialogOver is set on the last HeliPlayerDialog1 line
        /// and is never cleared here.
        /// </summary>
        public bool StartCommOver = false;
        public bool Mission1DialogOver = false;
        /// <summary>
        /// Selects the dial sound when true and the ring sound when false.
        /// </summary>
        bool outGoing = false;

        /// <summary>
        /// Current line of text. It keeps its last value after a conversation ends, because the
        /// text methods do nothing once the counter reaches the line count.
        /// </summary>
        string dialog = "";
        /// <summary>
        /// numOfDialogs is the line count of the current conversation and dialogCounter is the
        /// zero-based index of the line shown. DialogReset zeroes both.
        /// </summary>
        int numOfDialogs;
        int dialogCounter;
        /// <summary>
        /// Offsets are added before the position is halved, so each one moves the cloud by half its
        /// value. With a 1280 by 720 screen and a 400 by 100 text block, the heli offsets give X =
        /// (1280 - 400 - 300) / 2 = 290 and Y = (720 - 100 - 250) / 2 = 185. The player offset of
        /// 600 gives X = 740, so the player's cloud sits to the right.
        /// </summary>
        int dialogOffsetX;
        int dialogOffsetY;
        int heliBaseOffsetX = -300;
        int heliBaseOffsetY = -250;
        int playerOffsetX = 600;
        int playerOffsetY = -250;

        /// <summary>
        /// Loaded once in LoadContent; Update measures text with dialogFont, so Update must not run
        /// before loading.
        /// </summary>
        Texture2D dialogBoxTexture;
        SpriteFont dialogFont;
        SpriteFont labelFont;

        //dialog
        float dialogAlpha;
        float dialogAlphaShadow;
        
        /// <summary>
        /// Reads the sprite batch, content manager and audio manager from the game services, so
        /// they must be registered before this component is constructed.
        /// </summary>
        public Dialog(Game game, Player player)
            : base(game)
        {
            this.player = player;
            this.spriteBatch = (SpriteBatch)game.Services.GetService(typeof(SpriteBatch));
            this.content = (ContentManager)game.Services.GetService(typeof(ContentManager));
            this.audioManager = (AudioManager)game.Services.GetService(typeof(AudioManager));
        }

        public override void Initialize()
        {
            base.Initialize();
        }
        /// <summary>
        /// Captures the full viewport size once at load. Update later centers text against these
        /// bounds even when split screen is on.
        /// </summary>
        protected override void LoadContent()
        {
            // Viewport screen and safe bounds
            screenBounds = new Rectangle(0, 0, GraphicsDevice.Viewport.Width, GraphicsDevice.Viewport.Height);
            titleSafeArea = GraphicsDevice.Viewport.TitleSafeArea;
            
            //Load textures
            dialogBoxTexture = content.Load<Texture2D>("Fonts/DialogCloud");
            dialogFont = content.Load<SpriteFont>("Fonts/Parma28");
            labelFont = content.Load<SpriteFont>("Fonts/DayRoman36");

            // Fixed labels for the prompt buttons. DrawDialog places them at offsets tuned to
            // these strings at their scales.
            ButtonAString = "Continue";
            ButtonBString = "Skip";
            ButtonAStringChild = "Save the child";
            ButtonBStringYourself = "Save yourself";

            base.LoadContent();
        }
        /// <summary>
        /// Starts a conversation. The if statements together cover all twenty DialogSequence
        /// values, and each sets the line count and the matching comm state. The counter is not
        /// reset here, so it relies on DialogReset having zeroed it when the previous conversation
        /// ended. Enabled and Visible are cleared at the end of a conversation and are not set by
        /// this method.
        /// </summary>
        public void DialogBaseHeli(DialogSequence dialogSequence, bool outGoing)
        {
            this.dialogSequence = dialogSequence;
            this.outGoing = outGoing;

            // Plays the outgoing dial sound or the incoming ring sound before any text appears.
            if (outGoing)
                audioManager.PlaySound("CellPhoneDialFinal");
            else
                audioManager.PlaySound("CellphoneRing");

            // Each count must equal the highest line index in the matching text method plus one.
            // StartUpComm uses indices 0 to 8, so the count is 9.
            if (dialogSequence == DialogSequence.StartUpComm)
            {
                this.numOfDialogs = 9;
                commState = CommsState.StartUpComm;
            }
            if (dialogSequence == DialogSequence.PlayerToHeliRndCommm)
            {
                this.numOfDialogs = 1;
                commState = CommsState.PlayerToHeliRndCommm;
            }
            if (dialogSequence == DialogSequence.HeliPlayerDialog1)
            {
                // Starting this conversation clears StartCommOver, which the startup conversation
                // set on its last line.
                this.numOfDialogs = 7;
                commState = CommsState.HeliPlayerDialog1;
                StartCommOver = false;
            }
            if (dialogSequence == DialogSequence.FatherAndSon)
            {
                this.numOfDialogs = 1;
                commState = CommsState.FatherAndSon;
            }
            if (dialogSequence == DialogSequence.CaveEntrance)
            {
                this.numOfDialogs = 1;
                commState = CommsState.CaveEntrance;
            }
            if (dialogSequence == DialogSequence.InjuredChild)
            {
                this.numOfDialogs = 1;
                commState = CommsState.InjuredChild;
            }
            if (dialogSequence == DialogSequence.CaveDeeperStill)
            {
                this.numOfDialogs = 1;
                commState = CommsState.CaveDeeperStill;
            }
            if (dialogSequence == DialogSequence.MotherAndScouts)
            {
                this.numOfDialogs = 1;
                commState = CommsState.MotherAndScouts;
            }
            if (dialogSequence == DialogSequence.InjuredMan)
            {
                this.numOfDialogs = 1;
                commState = CommsState.InjuredMan;
            }
            if (dialogSequence == DialogSequence.GroupSave)
            {
                this.numOfDialogs = 1;
                commState = CommsState.GroupSave;
            }
            if (dialogSequence == DialogSequence.Spreadout)
            {
                this.numOfDialogs = 1;
                commState = CommsState.SpreadOut;
            }
            if (dialogSequence == DialogSequence.MultipleInjuries)
            {
                this.numOfDialogs = 1;
                commState = CommsState.MultipleInjuries;
            }
            if (dialogSequence == DialogSequence.CaveDeepEchoes)
            {
                this.numOfDialogs = 1;
                commState = CommsState.CaveDeepEchoes;
            }
            if (dialogSequence == DialogSequence.SingleMan)
            {
                this.numOfDialogs = 1;
                commState = CommsState.SingleMan;
            }
            if (dialogSequence == DialogSequence.CaveThroughDarkness)
            {
                this.numOfDialogs = 1;
                commState = CommsState.CaveThroughDarkness;
            }
            if (dialogSequence == DialogSequence.FinalMission)
            {
                this.numOfDialogs = 1;
                commState = CommsState.FinalMission;
            }
            if (dialogSequence == DialogSequence.Decision)
            {
                this.numOfDialogs = 1;
                commState = CommsState.Decision;
            }
            if (dialogSequence == DialogSequence.BearTrap)
            {
                this.numOfDialogs = 1;
                commState = CommsState.BearTrap;
            }
            if (dialogSequence == DialogSequence.EndlessHoard)
            {
                this.numOfDialogs = 1;
                commState = CommsState.EndlessHoard;
            }
            if (dialogSequence == DialogSequence.Trauma)
            {
                this.numOfDialogs = 1;
                commState = CommsState.Trauma;
            }
                
            // Begins the fade-in and raises the static flags that mark a dialog and the phone as
            // active for the rest of gameplay.
            this.dialogScreen = DialogScreen.DialogUp;
            GameplayScreen.DialogOn = true;
            GameplayScreen.CellPhoneOn = true;
        }

        /// <summary>
        /// Order matters. The fade step runs first, so when DialogDown moves to a new line, the
        /// switch below sets that line's text in the same frame, and the layout is then measured
        /// from it. At that point the opacity is at or below zero, so the change is not visible.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            if (dialogScreen == DialogScreen.DialogDown)
                DialogDown();
            if (dialogScreen == DialogScreen.DialogUp)
                DialogUp();

            // Every branch only sets the text and offsets for the current dialogCounter. None of
            // them changes the fade state.
            switch (commState)
            {
                case CommsState.StartUpComm:
                    StartUpComm1Dialog();
                    break;

                case CommsState.HeliPlayerDialog1:
                    HeliPlayerDialog1();
                    break;

                case CommsState.PlayerToHeliRndCommm:
                    RandomHeliComm();
                    break;

                case CommsState.FatherAndSon:
                    FatherAndSonMissionDialog();
                    break;

                case CommsState.CaveEntrance:
                    CaveEntranceDialog();
                    break;

                case CommsState.InjuredChild:
                    InjuredChildDialog();
                    break;

                case CommsState.CaveDeeperStill:
                    CaveDeeperStillDialog();
                    break;

                case CommsState.MotherAndScouts:
                    MotherAndScoutsDialog();
                    break;

                case CommsState.InjuredMan:
                    InjuredManDialog();
                    break;

                case CommsState.GroupSave:
                    GroupSaveDialog();
                    break;

                case CommsState.SpreadOut:
                    SpreadOutDialog();
                    break;

                case CommsState.MultipleInjuries:
                    MultipleInjuriesDialog();
                    break;

                case CommsState.CaveDeepEchoes:
                    CaveDeepEchoesDialog();
                    break;

                case CommsState.SingleMan:
                    SingleManDialog();
                    break;

                case CommsState.CaveThroughDarkness:
                    ThroughDarknessDialog();
                    break;

                case CommsState.FinalMission:
                    FinalMissionDialog();
                    break;

                case CommsState.Decision:
                    DecisionDialog();
                    break;

                case CommsState.BearTrap:
                    BearTrap();
                    break;
                
                case CommsState.EndlessHoard:
                    EndlessHoard();
                    break;
                
                case CommsState.Trauma:
                    Trauma();
                    break;
            }
            
            // Centers the text block and then shifts it by half the offsets. The text keeps a
            // top-left position; textOrigin is computed but not passed to any draw call.
            viewportSize = new Vector2(screenBounds.Width, screenBounds.Height);
            textSize = dialogFont.MeasureString(dialog);
            textOrigin = dialogFont.MeasureString(dialog) / 2;
            textPosition = new Vector2(viewportSize.X - textSize.X + dialogOffsetX, viewportSize.Y - textSize.Y + dialogOffsetY) / 2;
            // For vertical split screen, a quarter of the full width is subtracted before halving,
            // so the text moves a further width/8 left. On a 1280-wide screen that is 160 pixels.
            if (StaticGameVariables.IsSplitScreenOn && StaticGameStates.splitScreenUserChoice == StaticGameStates.SplitScreenUserChoice.Vertical)
            {
                textPosition = new Vector2(viewportSize.X - textSize.X - (screenBounds.Width / 4) + dialogOffsetX, viewportSize.Y - textSize.Y + dialogOffsetY) / 2;
            }
            else
            {
                textPosition = new Vector2(viewportSize.X - textSize.X + dialogOffsetX, viewportSize.Y - textSize.Y + dialogOffsetY) / 2;
            }
            // The cloud is the text rectangle grown by hPad on both sides and by vPad on top and
            // bottom.
            backgroundRectangle = new Rectangle(
                (int)textPosition.X - hPad,
                (int)textPosition.Y - vPad,
                (int)textSize.X + hPad + hPad,
                (int)textSize.Y + vPad + vPad);

            base.Update(gameTime);
        }

        /// <summary>
        /// Draws the same layout once per active viewport. The positions are relative to the
        /// viewport, so in split screen each half gets the cloud at the same local coordinates.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {

            GraphicsDevice.Viewport = Engine.viewPort1;
            DrawDialog(gameTime);

            if (StaticGameVariables.IsSplitScreenOn == true)
            {
                GraphicsDevice.Viewport = Engine.viewPort2;

                DrawDialog(gameTime);
            }
            base.Draw(gameTime);
        }

        /// <summary>
        /// Draws all parts at the current opacities. A black shadow is offset 20 pixels down and
        /// right, followed by the cloud, a black text shadow offset by 1 pixel, the red text, and
        /// then a layout of button prompts. Prompt positions are tied to textPosition and to the
        /// cloud rectangle, so a change to the padding or offsets also moves the prompts.
        /// </summary>
        public void DrawDialog(GameTime gameTime)
        {
            // Uses deferred sorting, so sprites are layered in the order they are drawn, which
            // keeps each shadow under its cloud and text. The rest of the method depends on that
            // order.
            spriteBatch.Begin(SpriteBlendMode.AlphaBlend, SpriteSortMode.Deferred, SaveStateMode.None);

            //cloud shadow drawn first
            spriteBatch.Draw(
                dialogBoxTexture,
                new Rectangle(
                  backgroundRectangle.X + 20,
                  backgroundRectangle.Y + 20,
                  backgroundRectangle.Width,
                  backgroundRectangle.Height),
                  new Color(0.0f, 0.0f, 0.0f, dialogAlphaShadow));

            //cloud
            spriteBatch.Draw(
                dialogBoxTexture,
                backgroundRectangle,
                new Color(1.0f, 1.0f, 1.0f, dialogAlpha));

            //text with shadow
            spriteBatch.DrawString(
                dialogFont,
                dialog,
                new Vector2(textPosition.X + 1, textPosition.Y + 1),
                new Color(0.0f, 0.0f, 0.0f, dialogAlpha));

            // The red text is drawn after its black copy so the copy shows as a one-pixel shadow.
            // In the Decision branch below, the choice labels sit at textPosition.X plus 40 and
            // plus 330, with the A and B prompts above them. In the other branch, the Continue and
            // Skip labels are placed using the A button texture's width as a vertical measure. For
            // example, with a cloud 196 high and a 64-wide texture, they sit 196 - 64 - 42 = 90
            // below textPosition.Y.
            spriteBatch.DrawString(
                dialogFont,
                dialog,
                textPosition,
                new Color(0.92f, 0.0f, 0.0f, dialogAlpha));

            //options
            if (dialogSequence == DialogSequence.Decision)
            {
                //Child Text
                spriteBatch.DrawString(
                    labelFont,
                    ButtonAStringChild,
                    new Vector2(textPosition.X + 40, backgroundRectangle.Center.Y - 5),
                    new Color(0.0f, 0.0f, 0.0f, dialogAlpha),
                    0, new Vector2(0, 0), .8f, SpriteEffects.None, 0);

                //button prompt
                if (IsButtonAPressed)
                    spriteBatch.Draw(
                        ScreenManager.ButtonAPressed,
                        new Vector2(textPosition.X + 120, backgroundRectangle.Center.Y - 50),
                        null,
                        new Color(255, 255, 255, dialogAlpha),
                        0, new Vector2(0, 0), 1f, SpriteEffects.None, 0);
                else
                    spriteBatch.Draw(
                        ScreenManager.ButtonA,
                        new Vector2(textPosition.X + 120, backgroundRectangle.Center.Y - 50),
                        null,
                        new Color(255, 255, 255, dialogAlpha),
                        0, new Vector2(0, 0), 1f, SpriteEffects.None, 0);

                //Yourself text
                spriteBatch.DrawString(
                    labelFont,
                    ButtonBStringYourself,
                    new Vector2(textPosition.X + 330, backgroundRectangle.Center.Y - 5),
                    new Color(0.0f, 0.0f, 0.0f, dialogAlpha),
                    0, new Vector2(0, 0), .8f, SpriteEffects.None, 0);

                //Button prompt
                if (IsButtonBPressed)
                    spriteBatch.Draw(
                        ScreenManager.ButtonBPressed,
                        new Vector2(textPosition.X + 410, backgroundRectangle.Center.Y - 50),
                        null,
                        new Color(255, 255, 255, dialogAlpha),
                        0, new Vector2(0, 0), 1f, SpriteEffects.None, 0);
                else
                    spriteBatch.Draw(
                        ScreenManager.ButtonB,
                        new Vector2(textPosition.X + 410, backgroundRectangle.Center.Y - 50),
                        null,
                        new Color(255, 255, 255, dialogAlpha),
                        0, new Vector2(0, 0), 1f, SpriteEffects.None, 0);
            }
            else
            {
                //continue text
                spriteBatch.DrawString(
                    labelFont,
                    ButtonAString,
                    new Vector2(textPosition.X + 40, textPosition.Y + backgroundRectangle.Height - ScreenManager.ButtonA.Width - 42),
                    new Color(0.0f, 0.0f, 0.0f, dialogAlpha),
                    0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);

                //button prompt
                if(IsButtonAPressed)
                    spriteBatch.Draw(
                        ScreenManager.ButtonAPressed,
                        new Vector2(textPosition.X + 4, textPosition.Y + backgroundRectangle.Height - ScreenManager.ButtonA.Width - 45),
                        null,
                        new Color(255, 255, 255, dialogAlpha),
                        0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                else
                    spriteBatch.Draw(
                        ScreenManager.ButtonA,
                        new Vector2(textPosition.X + 4, textPosition.Y + backgroundRectangle.Height - ScreenManager.ButtonA.Width - 45),
                        null,
                        new Color(255, 255, 255, dialogAlpha),
                        0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);

                //skip text
                spriteBatch.DrawString(
                    labelFont,
                    ButtonBString,
                    new Vector2(textPosition.X + 230, textPosition.Y + backgroundRectangle.Height - ScreenManager.ButtonA.Width - 42),
                    new Color(0.0f, 0.0f, 0.0f, dialogAlpha),
                    0, new Vector2(0, 0), .5f, SpriteEffects.None, 0);

                //button prompt
                if (IsButtonBPressed)
                    spriteBatch.Draw(
                        ScreenManager.ButtonBPressed,
                        new Vector2(textPosition.X + 196, textPosition.Y + backgroundRectangle.Height - ScreenManager.ButtonA.Width - 45),
                        null,
                        new Color(255, 255, 255, dialogAlpha),
                        0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
                else
                    spriteBatch.Draw(
                        ScreenManager.ButtonB,
                        new Vector2(textPosition.X + 196, textPosition.Y + backgroundRectangle.Height - ScreenManager.ButtonA.Width - 45),
                        null,
                        new Color(255, 255, 255, dialogAlpha),
                        0, new Vector2(0, 0), .6f, SpriteEffects.None, 0);
            }
            // Every Begin in this method is matched here, so DrawDialog can be called once per
            // viewport.
            spriteBatch.End();
        }

        //Screen States
        private void DialogDown()
        {
            // The clamp runs before the subtraction, so the opacity can end one step below zero.
            // From 1.0 it takes about fifteen steps of 0.07 to pass zero, and the next frame takes
            // the else branch. The shadow falls by 0.1 per frame, so it fades out sooner than the
            // cloud.
            if (dialogAlpha > 0)
            {
                dialogAlpha = MathHelper.Clamp(dialogAlpha, 0.0f, 1.0f);
                dialogAlpha -= 0.07f;

                dialogAlphaShadow = MathHelper.Clamp(dialogAlphaShadow, 0, 1.0f);
                dialogAlphaShadow -= 0.1f;
            }
            else 
            {
                // Skip: raising the counter to the line count makes the increment below push it
                // past the count, so the conversation ends whichever line was showing.
                if (IsButtonBPressed == true)
                    dialogCounter = numOfDialogs;

                dialogCounter = dialogCounter + 1;
                if (dialogCounter >= numOfDialogs)
                {
                    this.dialogScreen = DialogScreen.Off;
                    player.CellPhoneReverseStateSet();
                    this.DialogReset();

                    GameplayScreen.CellPhoneOn = false;
                    GameplayScreen.DialogOn = false;
                    this.Enabled = this.Visible = false;
                }
                else
                {
                    // More lines remain, so the next line fades in. Update sets its text in this
                    // same frame.
                    dialogScreen = DialogScreen.DialogUp;
                }
            }
        }
       
        private void DialogUp()
        {
            // Clearing both flags on every fade-in frame means a press shown for the previous line
            // cannot carry over to skip or mark the new one.
            IsButtonAPressed = false;
            IsButtonBPressed = false;

            // Each frame raises the opacity by 0.07 from zero, which takes about fifteen frames to
            // reach 1.
            if (dialogAlpha < 1)
            {
                dialogAlpha = MathHelper.Clamp(dialogAlpha, 0.0f, 1.0f);
                dialogAlpha += 0.07f;

                // The clamp runs before the increment, so the shadow stops growing once it passes
                // 0.4 and ends near 0.47, lighter than the cloud.
                dialogAlphaShadow = MathHelper.Clamp(dialogAlphaShadow, 0, 0.4f);
                dialogAlphaShadow += 0.07f;
            }
            else
            {
                // Holds the line at full opacity. Nothing in this class leaves On; dialogScreen
                // must be set to DialogDown from outside.
                dialogScreen = DialogScreen.On;
            }
        }

        /// <summary>
        /// Zeroes opacity and the counters. With a count of zero, the guard in every text method
        /// fails, so Update stops changing the text until DialogBaseHeli sets a new count.
        /// </summary>
        public void DialogReset()
        {
            dialogAlpha = 0;
            dialogAlphaShadow = 0;

            dialogCounter = 0;
            numOfDialogs = 0;
        }

        //Dialog States
        private void StartUpComm1Dialog()
        {
            // Like the other text methods, this picks the line by dialogCounter and puts the cloud
            // on the speaker's side: heli offsets for the base and player offsets for the player.
            // Because Update calls it every frame, it rewrites the same values while a line is
            // showing.
            if (dialogCounter < numOfDialogs)
            {
                //0.  Initial startup Sequence.
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "Ranger Station 8.\nThis ... Jim.";
                }

                if (dialogCounter == 1)
                {
                    dialogOffsetX = playerOffsetX;
                    dialogOffsetY = playerOffsetY;
                    dialog = "Jim, has something happened?\nI woke up to booming sounds!\nIt felt like an earthquake!";
                }

                if (dialogCounter == 2)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "Sir,\nWhere ... you calling from?";
                }

                if (dialogCounter == 3)
                {
                    dialogOffsetX = playerOffsetX;
                    dialogOffsetY = playerOffsetY;
                    dialog = "Somewhere off of Peak 7.\nI'm calling from my cellphone.\nGetting a lot of interference.\nAnd not much charge left.";
                }

                if (dialogCounter == 4)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "You're in trouble!\nWe've .... an eruption.  The whole\nvalley ... ordered to evacuate.\nMt. Crane has blown her top!";
                }

                if (dialogCounter == 5)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "Hang on Sir, keep your phone on.\nWe're tri-angulating ...\nposition now.";
                }

                if (dialogCounter == 6)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "You need ... stay indoors!\n... volcano is spewing poisonous\ngas ... the atmosphere,\nmixing with the rain. It's like acid.";
                }

                if (dialogCounter == 7)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "That's it!  We have your position.\nWe're sending ... rescue helicopter!\nJust stay ... you are.";
                }

                if (dialogCounter == 8)
                {
                    dialogOffsetX = playerOffsetX;
                    dialogOffsetY = playerOffsetY;
                    dialog = "Ok.  I'm hangin up.";
                    StartCommOver = true;
                }
            }
        }
        private void HeliPlayerDialog1()
        {
            // Seven lines (indices 0 to 6), matching the count of 7 set for HeliPlayerDialog1.
            // Indices 2 and 5 are spoken from the player's side.
            if (dialogCounter < numOfDialogs)
            {
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "It's a good thing you called in!\nWe have campers trapped all\nthroughout the valley!\nI can't fly low enough to pick them\nup because of the volcano.";
                }

                if (dialogCounter == 1)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "We set up a pick up zone south\nof your location on the west\nside of the mountains where the\nrain has thinned out. If you can\nmake it there, I can pick you up.";
                }

                if (dialogCounter == 2)
                {
                    dialogOffsetX = playerOffsetX;
                    dialogOffsetY = playerOffsetY;
                    dialog = "People are trapped in the valley \nwith no way to get out?";
                }

                if (dialogCounter == 3)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "That's right.\nEither they didn't hear the\nevacuation notice or they were\nsimply too close to Mt. Crane\nwhen she erupted.";
                }

                if (dialogCounter == 4)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "You need to get out now!\nHead to the pick up zone.";
                }

                if (dialogCounter == 5)
                {
                    dialogOffsetX = playerOffsetX;
                    dialogOffsetY = playerOffsetY;
                    dialog = "Hold on....I can see your pick up\nzone with my binoculars.\nMaybe I can help.  I think the\ntrees might provide cover from\nthe rain. I can guide people\nto the pickup zone, using the trees\nfor protection.";
                }

                if (dialogCounter == 6)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "OK...OK\nI'll try to help you until my fuel\nruns out.  I'll search for people\nand you guide them to the pick up zone.\nIf you get into trouble, drop a flare.";
                    // Like StartCommOver, this becomes true as soon as the last line starts and
                    // stays true, because nothing here resets it.
                    Mission1DialogOver = true;
                }
            }
        }
        private void RandomHeliComm()
        {
            // Single-line conversation: with a count of 1, only index 0 exists, and the first
            // completed fade-out ends the conversation.
            if (dialogCounter < numOfDialogs)
            {
                //------------------------------------
                //0.  Random Heli Chatter
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "Just hold on.\nDon't waste your cell charge.";
                }
            }
        }
        private void FatherAndSonMissionDialog()
        {
            // One line from the base side; it is reached through the FatherAndSon comm state.
            if (dialogCounter < numOfDialogs)
            {
                //1.  FatherAndSon Mission
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "I spotted some survivors!\nFollow me and remember,\ntake cover in the trees and\nuse your binoculars if you lose me.";
                }

            }
        }
        private void CaveEntranceDialog()
        {
            // One line from the base side; the count of 1 ends it after a single fade-out.
            if (dialogCounter < numOfDialogs)
            {
                //2.  Cave Entrance
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "We spotted an SOS at a cave.\nThere may be people trapped\ninside!  Follow me!";
                }
            }
        }
        private void InjuredChildDialog()
        {
            // One line from the base side, chosen by the InjuredChild comm state.
            if (dialogCounter < numOfDialogs)
            {
                //3.  Injured Child Found
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "I'm almost out of fuel.\nWe found two kids and one of\nthem appears injured.";
                }
            }
        }
        private void CaveDeeperStillDialog()
        {
            // One line from the base side; the counter guard keeps the text unchanged once the
            // conversation ends.
            if (dialogCounter < numOfDialogs)
            {
                //4.  Cave DeeperStill
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "There's more people in the Cave!\nWe don't know how many.\nI'm heading back to base to refuel.\nYou know where the cave is.";
                }
            }
        }
        private void MotherAndScoutsDialog()
        {
            // One line from the base side, chosen by the MotherAndScouts comm state.
            if (dialogCounter < numOfDialogs)
            {
                //6.  Mother and Scouts
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "We got word of 3 more missing!\nA mother and her 2 kids.\nI'll start searching.  Use your\nbinoculars to help search.";
                }
            }
        }
        private void InjuredManDialog()
        {
            // One line from the base side; its count is set to 1 in DialogBaseHeli.
            if (dialogCounter < numOfDialogs)
            {
                //7.  Injured Man
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "We found another and\nfrom the air, it looks like\nhe's injured.";
                }
            }
        }
        private void GroupSaveDialog()
        {
            // One line from the base side, chosen by the GroupSave comm state.
            if (dialogCounter < numOfDialogs)
            {
                //8.  Group Save
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "There's an entire family trapped\nin their cabin!\nThe cabin is up north.\nI need to refuel.";
                }
            }
        }
        private void CaveDeepEchoesDialog()
        {
            // Single base-side line. In DialogBaseHeli and Update it is matched by name, not by
            // enum position, because the two enums order it differently.
            if (dialogCounter < numOfDialogs)
            {
                //9.  Cave Deep Echoes
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "That last group you rescued\nfrom the cave say that\nthere are more people deeper\nin...across some kind of\nunderground river.\nFollow me!";
                }
            }
        }
        private void SpreadOutDialog()
        {
            // Reached from DialogSequence.Spreadout through the differently spelled
            // CommsState.SpreadOut.
            if (dialogCounter < numOfDialogs)
            {
                //10.  SpreadOut
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "There are people spread\nall throughout the valley!\nRescue all 5 of them.  I'll\nhelp as much as I can";
                }
            }
        }
        private void MultipleInjuriesDialog()
        {
            // One line from the base side, chosen by the MultipleInjuries comm state.
            if (dialogCounter < numOfDialogs)
            {
                //11.  MultipleInjuries
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "I found a group in a\ndesperate situation.\nThey have multiple injured!";
                }
            }
        }
        private void SingleManDialog()
        {
            // One line from the base side; the count of 1 ends it after one fade-out.
            if (dialogCounter < numOfDialogs)
            {
                //12.  Single Man
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "We found a man on his own.\nI'm off to refuel.";
                }
            }
        }
        private void ThroughDarknessDialog()
        {
            // Reached from the CaveThroughDarkness comm state; a single base-side line.
            if (dialogCounter < numOfDialogs)
            {
                //13.  Cave Through Darkness
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "There are still more people\nin the cave.  This should be\nthe last group.";
                }
            }
        }
        private void FinalMissionDialog()
        {
            // One line from the base side; after it fades out, the conversation ends like the
            // others.
            if (dialogCounter < numOfDialogs)
            {
                //Final Mission
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "That's it!  That's everyone!\nNo Wait!  What's that?!\nA woman says she is missing her child.\nIn the confusion, you must have left\nsomeone on your last trip to the cave.";
                }
            }
        }

        private void DecisionDialog()
        {
            // The Decision conversation shows a blank line. Its text is only spaces and a line
            // break, so it sizes the cloud while DrawDialog adds the two choice labels and
            // prompts.
            if (dialogCounter < numOfDialogs)
            {
                //Decision Forced
                if (dialogCounter == 0)
                {
                    // Adding 300 to -300 gives an X offset of zero, so this cloud is centered
                    // horizontally while keeping the base-side vertical offset.
                    dialogOffsetX = heliBaseOffsetX+300;
                    dialogOffsetY = heliBaseOffsetY;
                    // The two blank lines of spaces give the measured text enough width and height
                    // for the choice labels drawn at plus 40 and plus 330 from the text position.
                    dialog = "                                              \n                                              ";
                }
            }
        }
        private void BearTrap()
        {
            // One line from the base side, chosen by the BearTrap comm state.
            if (dialogCounter < numOfDialogs)
            {
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "I see lots of Bears!\nAnd people stranded.\nUse your binoculars to\ncheck them out.";
                }
            }
        }

        private void EndlessHoard()
        {
            // One line from the base side; the counter guard makes it do nothing after
            // DialogReset.
            if (dialogCounter < numOfDialogs)
            {
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "Head to the cave!\nYou can kill the bugs but\nmore just keep coming!\nUse teamwork to get the people out.";
                }
            }
        }
        private void Trauma()
        {
            // The last comm state handled in Update; a single base-side line with a count of 1.
            if (dialogCounter < numOfDialogs)
            {
                if (dialogCounter == 0)
                {
                    dialogOffsetX = heliBaseOffsetX;
                    dialogOffsetY = heliBaseOffsetY;
                    dialog = "I see injured people\nall over the valley.";
                }
            }
        }
    }
}
