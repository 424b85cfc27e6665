/*
 * Holds one player's heads-up display: its background and lives-icon textures, three fonts, and
 * the values and screen positions of the gamertag, lives, bombs, score and multiplier. Callers
 * write these public fields directly, and Draw renders them in the player's colour. The
 * constructor loads every asset and puts all positions at zero.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;

namespace AlliedAssaultSquadron
{
    class UIOverlay
    {
        //Texture for background of UI Overlay
        public Texture2D uITexture;
        public Texture2D uiTextureLives;

        //Where the UI will occupy the screen area
        public Vector2 position;
        public Vector2 UILivesPosition;

        public Rectangle frameRectangle;

        //How much we rotate the sprite
        public float rotation; //not used

        //Where we rotate the sprite around
        public Vector2 origin;

        public float scale;
        public int layerDepth;
        
        //The messages that will be displayed
        public SpriteFont uIFont;
        public SpriteFont uIFontLives;
        public SpriteFont uIFontScore;

        //Text color
        public Color color;

        //Text to display on overlay
        public string gamertag;
        public Vector2 tagPosition;

        public int livesLeft; 
        public Vector2 livesPosition;

        public int bombsLeft; 
        public Vector2 bombsPosition;

        public int score;
        public int rank;
        public Texture2D rankTexture;
        public int highscore;
        public int largestKillStreak;
        public int totalEnemiesKilled;
        public Vector2 scorePosition;

        public string scoreMultiplier;
        public Vector2 multiplierPosition;

        public bool planeUnlock;

        public UIOverlay(ContentManager theContentManager, string theAssetName, string theLivesAsset, string theGamerTag, Color playerColor, int playerNumber)
        {
            uITexture = theContentManager.Load<Texture2D>(theAssetName);

            uiTextureLives = theContentManager.Load<Texture2D>(theLivesAsset);

            // At this point position still has its default value of zero. The rectangle spans the
            // whole texture and is used as the source area in Draw.
            frameRectangle = new Rectangle((int)position.X, (int)position.Y, uITexture.Width, uITexture.Height);
            
            position = Vector2.Zero;
            rotation = 0f;
            origin = new Vector2(uITexture.Width/2, uITexture.Height/2);
            scale = 1f;
            layerDepth = 0;

            uIFont = theContentManager.Load<SpriteFont>("Fonts//UIFont");
            uIFontLives = theContentManager.Load<SpriteFont>("Fonts//UIFontLives");
            uIFontScore = theContentManager.Load<SpriteFont>("Fonts//UIFontScore");

            color = playerColor;

            gamertag = theGamerTag;

            livesLeft = 0;
            bombsLeft = 0;

            score = 0;
            rank = 0;
            rankTexture = theContentManager.Load<Texture2D>("Textures//Ranks//USAFPatches");
            highscore = 0;

            scoreMultiplier = "";

            largestKillStreak = 0;
            totalEnemiesKilled = 0;

            // Every position starts at the top-left corner, so a caller must set them or all the
            // HUD items will draw on top of each other.
            tagPosition = Vector2.Zero;
            UILivesPosition = Vector2.Zero;
            livesPosition = Vector2.Zero;
            bombsPosition = Vector2.Zero;
            scorePosition = Vector2.Zero;
            multiplierPosition = Vector2.Zero;

            planeUnlock = false;
        }

        public void UpdateUI()
        {
        }

        /// <summary>
        /// Does not call Begin or End, so the caller must already have started theSpriteBatch.
        /// </summary>
        public void Draw(SpriteBatch theSpriteBatch)
        {

            // Draws the full background texture at its natural size with no tint.
            theSpriteBatch.Draw(uITexture, position, frameRectangle, Color.White);

            theSpriteBatch.Draw(uiTextureLives, UILivesPosition, Color.White);

            theSpriteBatch.DrawString(uIFont, gamertag, tagPosition, color);

            // Lives use their own font, while bombs and score share the score font, and all three
            // are tinted with the player's colour.
            theSpriteBatch.DrawString(uIFontLives, livesLeft.ToString(), livesPosition, color);
            theSpriteBatch.DrawString(uIFontScore, bombsLeft.ToString(), bombsPosition, color);
            theSpriteBatch.DrawString(uIFontScore, score.ToString(), scorePosition, color);

            // The constructor sets the multiplier to an empty string, so it stays hidden until a
            // caller gives it text.
            if (scoreMultiplier != "")
            {
                theSpriteBatch.DrawString(uIFontLives, scoreMultiplier, multiplierPosition, color);
            }
        }

    }
}
