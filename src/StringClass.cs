using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Media;

namespace AcidRainHeroes
{
    class StringClass
    {

        private int score;                                                  // The current score, held as an int

        private string scoreString;                                         // This is the string that's shown on screen as the score

        /// <summary>
        /// The setter skips equal values, so scoreString is rebuilt only when the score changes.
        /// </summary>
        public int Score                                                    // To set the score, access its public Score property. e.g myScore.Score = 5;
        {
            get
            {
                return score;
            }
            set
            {
                if (value != score)
                {
                    score = value;

                    // 1) If it changes we update the string
                    scoreString = score.ToString();

                }
            }
        }

        // Our function that center justifys text
        public static void DrawCentered(string myText, int ScreenWidth, int yPosition, Color drawColor, SpriteFont spriteFont, SpriteBatch spriteBatch)
        {
            Vector2 stringSize = spriteFont.MeasureString(myText);
            // Width is truncated to int before halving. A text wider than ScreenWidth gives a
            // negative x and is clipped on both sides.
            int x = ScreenWidth / 2 - (int)stringSize.X / 2;  // This is the x we want to draw at
            spriteBatch.DrawString(spriteFont, myText, new Vector2(x, yPosition), drawColor);
        }
    }
}
