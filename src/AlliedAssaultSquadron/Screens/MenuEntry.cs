using System;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// Helper class represents a single entry in a MenuScreen. By default this
    /// just draws the entry text string, but it can be customized to display menu
    /// entries in different ways. This also provides an event that will be raised
    /// when the menu entry is selected.
    /// </summary>
    internal class MenuEntry
    {
        /// <summary>
        /// The text rendered for this entry.
        /// </summary>
        string text;
        /// <summary>
        /// Texture rendered for this entry.
        /// </summary>
        Texture2D texture;
        /// <summary>
        /// Texture rendered for this entry when selected.
        /// </summary>
        Texture2D otherTexture;

        /// <summary>
        /// Sprite sheet of rank badges: sheetSize is 4 by 4 frames of 128 by 128 pixels each, and
        /// the rank picks one frame.
        /// </summary>
        Texture2D rankTexture;

        Point sheetSize;
        Point frameSize;
        Point currentFrame;

        int rank;
        Vector2 rankPosition;
        double rankColumn;

        /// <summary>
        /// The position at which the entry is drawn.
        /// </summary>
        Vector2 thePosition;

        SpriteFont recordsFont;
        Vector2 recordsPosition;
        Vector2 recordsPositionTwo;
        Vector2 recordsPositionThree;
        int highscore;
        int largestKillStreak;
        int totalEnemiesKilled;

        /// <summary>
        /// The text of this menu entry.
        /// </summary>
        public string Text
        {
            get { return text; }
            set { text = value; }
        }

        /// <summary>
        /// Texture of this menu entry.
        /// </summary>
        public Texture2D Texture
        {
            get { return texture; }
            set { texture = value; }
        }

        bool isText;
        bool isRecords;

        /// <summary>
        /// Tracks a fading selection effect on the entry.
        /// </summary>
        /// <remarks>
        /// The entries transition out of the selection effect when they are deselected.
        /// </remarks>
        float selectionFade;

        /// <summary>
        /// Event raised when the menu entry is selected.
        /// </summary>
        public event EventHandler<PlayerIndexEventArgs> Selected;

        public event EventHandler<PlayerIndexEventArgs> Increase;

        public event EventHandler<PlayerIndexEventArgs> Decrease;

        /// <summary>
        /// Method for raising the Selected event.
        /// </summary>
        protected internal virtual void OnSelectEntry(PlayerIndex playerIndex)
        {
            // With no subscribers, selecting the entry does nothing.
            if (Selected != null)
                Selected(this, new PlayerIndexEventArgs(playerIndex));
        }

        protected internal virtual void OnIncreaseEntry(PlayerIndex playerIndex)
        {
            if(Increase != null)
                Increase(this, new PlayerIndexEventArgs(playerIndex));
        }

        protected internal virtual void OnDecreaseEntry(PlayerIndex playerIndex)
        {
            if (Decrease != null)
                Decrease(this, new PlayerIndexEventArgs(playerIndex));
        }

        /// <summary>
        /// Constructs a new menu entry with the specified text.
        /// </summary>
        public MenuEntry(string text)
        {
            this.text = text;

            // isText sends Draw down the DrawString path. Texture entries draw their own texture
            // instead.
            isText = true;
            isRecords = false;
        }

        public MenuEntry(Texture2D texture, Texture2D otherTexture, Vector2 thePosition)
        {
            this.texture = texture;
            this.otherTexture = otherTexture;

            this.thePosition = thePosition;
            isText = false;
            isRecords = false;
        }

        public MenuEntry(Texture2D texture, Texture2D otherTexture, Vector2 thePosition, Vector2 theRecordsPosition, SpriteFont theRecordsFont, int theHighscore, int enemiesKilled, int theLargestKillStreak, int theRank, Texture2D theRankTexture, Vector2 theRankPosition)
        {
            this.texture = texture;
            this.otherTexture = otherTexture;

            this.thePosition = thePosition;

            this.recordsFont = theRecordsFont;
            this.recordsPosition = theRecordsPosition;
            this.recordsPositionTwo = theRecordsPosition;
            this.recordsPositionThree = theRecordsPosition;

            // The second and third stat lines sit at fixed offsets from the first: 23 right and 28
            // down, then 15 right and 44 down.
            this.recordsPositionTwo.X += 23;
            this.recordsPositionTwo.Y += 28;
            this.recordsPositionThree.X += 15;
            this.recordsPositionThree.Y += 44;
            this.highscore = theHighscore;
            this.totalEnemiesKilled = enemiesKilled;
            this.largestKillStreak = theLargestKillStreak;

            this.rank = theRank;
            this.rankTexture = theRankTexture;
            this.frameSize = new Point(128, 128);
            this.sheetSize = new Point(4, 4);
            this.currentFrame = new Point(0, 0);
            this.rankPosition = theRankPosition;

            // Column is rank % 4 and row is rank / 4. For example, rank 6 gives column 2 and row
            // 1, so the source rectangle is (256, 128, 128, 128). A rank of 16 or more points
            // below the four rows the sheet has.
            rankColumn = rank % 4;

            isText = false;
            isRecords = true;
        }

        /// <summary>
        /// Updates the menu entry.
        /// </summary>
        public virtual void Update(MenuScreen screen, bool isSelected, GameTime gameTime)
        {
            // When the menu selection changes, entries gradually fade between
            // their selected and deselected appearance, rather than instantly
            // popping to the new state.
            float fadeSpeed = (float)gameTime.ElapsedGameTime.TotalSeconds * 4;

            // At four times elapsed seconds, a full fade takes 0.25 s. The value is kept within 0
            // to 1.
            if (isSelected)
                selectionFade = Math.Min(selectionFade + fadeSpeed, 1);
            else
                selectionFade = Math.Max(selectionFade - fadeSpeed, 0);

            currentFrame.X = (int)(rankColumn);
            currentFrame.Y = rank / 4;
        }


        /// <summary>
        /// Draws the menu entry. This can be overridden to customize the appearance.
        /// </summary>
        public virtual void Draw(MenuScreen screen, Vector2 position,
                                 bool isSelected, GameTime gameTime)
        {
            // Draw the selected entry in yellow, otherwise white.
            Color color = isSelected ? Color.Yellow : Color.White;
            // A selected texture entry swaps to otherTexture rather than being tinted.
            Texture2D tempTexture = isSelected ? otherTexture : texture;

            float scale = 1;

            // Modify the alpha to fade text out during transitions.
            color = new Color(color.R, color.G, color.B, screen.TransitionAlpha);


            // Draw text, centered on the middle of each line.
            ScreenManager screenManager = screen.ScreenManager;
            SpriteBatch spriteBatch = screenManager.SpriteBatch;
            SpriteFont font = screenManager.Font;

            // Half the line spacing as origin centres each text line vertically on the position
            // given.
            Vector2 origin = new Vector2(0, font.LineSpacing / 2);

            if (isText == false)
            {
                // Texture entries ignore the position the menu passes in. They draw at their own
                // thePosition in plain white, so they do not follow the screen's transition alpha.
                spriteBatch.Draw(tempTexture, thePosition, null, Color.White, 0.0f, Vector2.Zero, scale, SpriteEffects.None, 0.0f);
            }
            else
            {
                spriteBatch.DrawString(font, text, position, color, 0, origin, scale, SpriteEffects.None, 0);
            }


            // Records entries draw the stats and rank badge on top of their texture.
            if (isRecords == true)
            {
                spriteBatch.DrawString(recordsFont, highscore.ToString(), recordsPosition, Color.Red);
                spriteBatch.DrawString(recordsFont, totalEnemiesKilled.ToString(), recordsPositionTwo, Color.Red);
                spriteBatch.DrawString(recordsFont, largestKillStreak.ToString(), recordsPositionThree, Color.Red);

                // At scale 0.55, a 128-pixel frame covers about 70 pixels on screen.
                spriteBatch.Draw(rankTexture, rankPosition, new Rectangle(currentFrame.X * frameSize.X,
                                                                          currentFrame.Y * frameSize.Y,
                                                                          frameSize.X, frameSize.Y),
                                                                          Color.White, 0.0f, origin, 0.55f, SpriteEffects.None, 0.0f);
            }
        }


        /// <summary>
        /// Queries how much space this menu entry requires.
        /// </summary>
        public virtual int GetHeight(MenuScreen screen)
        {
            // Every entry reports the font's line spacing, including texture entries whose drawn
            // size differs.
            return screen.ScreenManager.Font.LineSpacing;
        }
    }
}
