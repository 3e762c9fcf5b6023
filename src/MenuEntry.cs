/*
 * Holds one menu line's text, a selection fade that Update eases between 0 and 1, and a Selected
 * event that OnSelectEntry raises with the choosing player's index. Draw renders the text
 * left-aligned at the given position, yellow when selected and white otherwise. It adds a size
 * pulse scaled by the fade and takes its alpha from the screen's transition.
 */
using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AcidRainHeroes
{
    class MenuEntry
    {
        string text;
        float selectionFade;
        ScreenManager screenManager;
        SpriteBatch spriteBatch;
        SpriteFont font;
        Vector2 origin;
        Color color;
        double time;
        float pulsate;
        float scale;

        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        public event EventHandler<PlayerIndexEventArgs> Selected;

        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            // With no handlers attached, selecting the entry does nothing.
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }

        public MenuEntry(string text)
        {
            this.text = text;
        }

        public virtual void Update(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            // The fade moves 4 units per second, so a full fade in or out takes a quarter of a
            // second; Math.Min and Math.Max keep it within 0 to 1.
            float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;

            if (isSelected)
                selectionFade = Math.Min(selectionFade + fadeSpeed, 1f);
            else
                selectionFade = Math.Max(selectionFade - fadeSpeed, 0);
        }

       

        public virtual void Draw(MenuScreen screen, Vector2 position,
                                 bool isSelected, GameTime gameTime)
        {
            // Draw the selected entry in yellow, otherwise white.
            color = isSelected ? Color.Yellow : Color.White;

            // Pulsate the size of the selected menu entry.
            time = gameTime.TotalGameTime.TotalSeconds;

            pulsate = (float)Math.Sin(time * 6) + 1;

            // pulsate runs from 0 to 2, so a fully faded-in entry swings between scale 1 and 1.1,
            // and with selectionFade at 0 the scale stays at 1.
            scale = 1 + pulsate * 0.05f * selectionFade;

            // Modify the alpha to fade text out during transitions.
            color = new Color(color.R, color.G, color.B, screen.TransitionAlpha);

            // Draw text, centered on the middle of each line.
            screenManager = screen.ScreenManager;
            spriteBatch = screenManager.SpriteBatch;
            font = screenManager.MenuFont;

            // Integer half of the line spacing, so position.Y marks the vertical middle of the
            // text while X stays its left edge.
            origin = new Vector2(0, font.LineSpacing / 2);


            spriteBatch.DrawString(font, text, new Vector2(position.X, position.Y), color,
                                   0, origin, scale, SpriteEffects.None, 0);
           
        }

        public virtual int GetHeight(MenuScreen screen)
        {
            // Uses the menu font's line spacing as the height, whatever the text holds.
            return screen.ScreenManager.MenuFont.LineSpacing;
        }
    }
}
