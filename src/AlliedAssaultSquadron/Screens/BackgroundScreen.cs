/*
 * Runs the menu backdrop that sits underneath the other menu screens. LoadContent fills every
 * texture and builds the leaderboard text once, and UnloadContent releases them. Update acts on
 * shared GlobalClass flags and cues to pick and restart the intro, level-end or win music, and to
 * exit when asked. Draw stacks full-screen textures in a fixed order, so a later flag's texture
 * covers an earlier one. Other screens steer what is shown and heard only by setting those
 * GlobalClass flags.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// A screen with a fading background that simply allows a menu to
    /// be overlayed on top of an already existing screen.
    /// </summary>
    class BackgroundScreen : GameScreen
    {
        /// <summary>
        /// Owns every texture that is not tied to a level and the leaderboard font; it is created
        /// once and reused on later loads.
        /// </summary>
        ContentManager contentSuper;
        /// <summary>
        /// One manager per level, indexed from levelOne at 0 to levelSix at 5, so each level's
        /// start and end screens can be unloaded apart from the menu textures.
        /// </summary>
        ContentManager[] content;
        
        Texture2D backgroundTexture;
        Texture2D planeSelectBackground;
        Texture2D difficultySelectBackground;
        Texture2D bgSwap;
        Texture2D optionsBackground;
        Texture2D optionsSoundOn;
        Texture2D optionsSoundOff;
        Texture2D creditsBackground;
        Texture2D levelStartTexture;
        Texture2D levelEndTexture;

        /// <summary>
        /// The four leaderboard lines joined into one string, so Draw needs only one DrawString
        /// call.
        /// </summary>
        string leaderBoard;
        List<string> leaderBoardA;
        Dictionary<string, int> leaderD;
        SpriteFont leaderBoardFont;
        Vector2 position;

        /// <summary>
        /// Constructor.
        /// </summary>
        public BackgroundScreen()
        {
            TransitionOnTime = TimeSpan.FromSeconds(0.5);
            TransitionOffTime = TimeSpan.FromSeconds(0.5);
        }

        /// <summary>
        /// Loads textures.
        /// </summary>
        public override void LoadContent()
        {
            // instantiates Content Manger
            content = new ContentManager[6];
            // The manager is kept across reloads and is created only on the first call.
            if (contentSuper == null)
                contentSuper = new ContentManager(ScreenManager.Game.Services, "Content");
            
            //Load main menu background texture
            backgroundTexture = contentSuper.Load<Texture2D>("Textures//MainMenu//Menu_Main");
            planeSelectBackground = contentSuper.Load<Texture2D>("Textures//PlaneSelectionScreen//Selection_Screen");
            difficultySelectBackground = contentSuper.Load<Texture2D>("Textures//DifficultySelectionScreen//Difficulty_Screen");
            bgSwap = contentSuper.Load<Texture2D>("Textures//MainMenu//transparentPixel");
            optionsBackground = contentSuper.Load<Texture2D>("Textures//OptionsMenu//Options_Main2");
            creditsBackground = contentSuper.Load<Texture2D>("Textures//CreditsMenu//Credits_Menu");
            optionsSoundOn = contentSuper.Load<Texture2D>("Textures//OptionsMenu//Options_SoundIsOn");
            optionsSoundOff = contentSuper.Load<Texture2D>("Textures//OptionsMenu//Options_SoundIsOff");
            
            //Loads level start and end screens
            switch (GlobalClass.CurrentLevel)
            {
                // Only the level in GlobalClass.CurrentLevel is loaded. Any other value hits the
                // default case, which leaves levelStartTexture and levelEndTexture as they were.
                case Level.levelOne:
                    if (content[0] == null)
                        content[0] = new ContentManager(ScreenManager.Game.Services, "Content");
                    levelStartTexture = content[0].Load<Texture2D>("Textures//MissionScreens//missionOneStart");
                    levelEndTexture = content[0].Load<Texture2D>("Textures//MissionScreens//missionEndScreen");
                    break;
                case Level.levelTwo:
                    if (content[1] == null)
                        content[1] = new ContentManager(ScreenManager.Game.Services, "Content");
                    levelStartTexture = content[1].Load<Texture2D>("Textures//MissionScreens//missionTwoStart");
                    levelEndTexture = content[1].Load<Texture2D>("Textures//MissionScreens//missionEndScreen");
                    break;
                case Level.levelThree:
                    if (content[2] == null)
                        content[2] = new ContentManager(ScreenManager.Game.Services, "Content");
                    levelStartTexture = content[2].Load<Texture2D>("Textures//MissionScreens//missionThreeStart");
                    levelEndTexture = content[2].Load<Texture2D>("Textures//MissionScreens//missionEndScreen");
                    break;
                case Level.levelFour:
                    if (content[3] == null)
                        content[3] = new ContentManager(ScreenManager.Game.Services, "Content");
                    levelStartTexture = content[3].Load<Texture2D>("Textures//MissionScreens//missionFourStart");
                    levelEndTexture = content[3].Load<Texture2D>("Textures//MissionScreens//missionEndScreen");
                    break;
                case Level.levelFive:
                    if (content[4] == null)
                        content[4] = new ContentManager(ScreenManager.Game.Services, "Content");
                    levelStartTexture = content[4].Load<Texture2D>("Textures//MissionScreens//missionFiveStart");
                    levelEndTexture = content[4].Load<Texture2D>("Textures//MissionScreens//missionEndScreen");
                    break;
                case Level.levelSix:
                    if (content[5] == null)
                        content[5] = new ContentManager(ScreenManager.Game.Services, "Content");
                    levelStartTexture = content[5].Load<Texture2D>("Textures//MissionScreens//missionSixStart");
                    levelEndTexture = content[5].Load<Texture2D>("Textures//MissionScreens//missionEndScreen");
                    break;
                default:
                    break;
            }

            // Runs after contentSuper exists, because the leaderboard font is loaded through it.
            LoadLeaderBoard();
        }

        // Loads Leaderboard
        private void LoadLeaderBoard()
        {
            leaderBoardFont = contentSuper.Load<SpriteFont>("Fonts//leaderBoardFont");
            // All three collections are rebuilt on each load, so earlier scores never pile up.
            leaderD = new Dictionary<string, int>();
            leaderBoardA = new List<string>();
            leaderBoard = "";

            // With saved data, the first row uses the stored gamertag and that player's high
            // score. Without it, four rows with zero scores are shown.
            if (GlobalClass.Data != null)
            {
                leaderD.Add(GlobalClass.Data.Gamertag, GlobalClass.Data.HighScore);
                leaderD.Add("Player 2", GlobalClass.Data.P2HighScore);
                leaderD.Add("Player 3", GlobalClass.Data.P3HighScore);
                leaderD.Add("Player 4", GlobalClass.Data.P4HighScore);
            }
            else
            {
                leaderD.Add("Player 1", 0);
                leaderD.Add("Player 2", 0);
                leaderD.Add("Player 3", 0);
                leaderD.Add("Player 4", 0);
            }

            // Rows are sorted by score, highest first. For example, scores 50, 0, 120 and 10 give
            // the order Player 3, Player 1, Player 2 (0), Player 4. The LINQ sort is stable, so
            // tied scores keep the order in which they were added.
            foreach (KeyValuePair<string, int> stats in leaderD.OrderByDescending(stats => stats.Value))
            {
                leaderBoardA.Add(stats.Key + ": " + stats.Value + "\n");
            }

            // Reads exactly indices 0 to 3, which matches the four entries added above.
            leaderBoard = leaderBoardA[0] + leaderBoardA[1] + leaderBoardA[2] + leaderBoardA[3];
            // The fixed screen point where Draw writes the leaderboard on the main menu.
            position = new Vector2(150f, 380f);
        }

        /// <summary>
        /// Unloads textures.
        /// </summary>
        public override void UnloadContent()
        {
            // Releases the menu textures and the font.
            contentSuper.Unload();
            // Slots for levels that were never loaded stay null and are skipped.
            for (int i = 0; i < content.Length; i++)
            {
                if (content[i] != null)
                    content[i].Unload();
            }
        }

        /// <summary>
        /// Updates the background screen. Unlike most screens, this should not
        /// transition off even if it has been covered by another screen: it is
        /// supposed to be covered, after all! This overload forces the
        /// coveredByOtherScreen parameter to false in order to stop the base
        /// Update method wanting to transition off.
        /// </summary>
        public override void Update(GameTime gameTime, bool otherScreenHasFocus,
            bool coveredByOtherScreen)
        {
            // When sound is on and the level has not ended, the intro cue is replaced whenever it
            // is not playing, so the intro loops. Any level-end or win music still playing is cut
            // off first.
            if (GlobalClass.IsSoundPlaying)
            {
                // GlobalClass.IntroMusicCue must already be set here, because its IsPlaying is
                // read before any null check.
                if (!GlobalClass.IntroMusicCue.IsPlaying && !GlobalClass.IsLevelEnd)
                {
                    if (GlobalClass.LevelEndMusicCue != null)
                    {
                        if(GlobalClass.LevelEndMusicCue.IsPlaying)
                        {
                            GlobalClass.LevelEndMusicCue.Stop(AudioStopOptions.Immediate);
                        }
                    }

                    if (GlobalClass.YouWinMusicCue != null)
                    {
                        if (GlobalClass.YouWinMusicCue.IsPlaying)
                        {
                            GlobalClass.YouWinMusicCue.Stop(AudioStopOptions.Immediate);
                        }
                    }
                    // A fresh cue is fetched from the sound bank before every Play instead of
                    // replaying the finished cue.
                    GlobalClass.IntroMusicCue = GlobalClass.SoundBank.GetCue("AASIntroMusic");
                    GlobalClass.IntroMusicCue.Play();
                }
                else if (GlobalClass.IsLevelEnd)
                {
                    // Levels one to five use the level-end tune, which restarts with a new cue
                    // whenever it has stopped. Level six uses the win tune instead.
                    if (GlobalClass.LevelEndMusicCue == null && GlobalClass.CurrentLevel != Level.levelSix)
                    {
                        GlobalClass.LevelEndMusicCue = GlobalClass.SoundBank.GetCue("AASLevelEndMusic");
                        GlobalClass.LevelEndMusicCue.Play();
                    }
                    else if (GlobalClass.LevelEndMusicCue != null && GlobalClass.CurrentLevel != Level.levelSix)
                    {
                        if (!GlobalClass.LevelEndMusicCue.IsPlaying)
                        {
                            GlobalClass.LevelEndMusicCue = GlobalClass.SoundBank.GetCue("AASLevelEndMusic");
                            GlobalClass.LevelEndMusicCue.Play();
                        }
                    }
                    else if ((GlobalClass.YouWinMusicCue == null || GlobalClass.YouWinMusicCue.IsStopped) && GlobalClass.CurrentLevel == Level.levelSix)
                    {
                        GlobalClass.YouWinMusicCue = GlobalClass.SoundBank.GetCue("AASYouWinMusic");
                        GlobalClass.YouWinMusicCue.Play();
                    }

                    // At level end the intro is cut at once, so it does not overlap the level-end
                    // or win music.
                    if (GlobalClass.IntroMusicCue != null)
                    {
                        if (GlobalClass.IntroMusicCue.IsPlaying)
                            GlobalClass.IntroMusicCue.Stop(AudioStopOptions.Immediate);
                    }
                }
            }
            else if (!GlobalClass.IsSoundPlaying)
            {
                if (GlobalClass.IntroMusicCue.IsPlaying)
                {
                    GlobalClass.IntroMusicCue.Stop(AudioStopOptions.Immediate);
                }
            }

            // The flag is cleared before exiting, so it does not also close a later
            // BackgroundScreen.
            if (GlobalClass.ShouldExit)
            {
                GlobalClass.ShouldExit = false;

                if (GlobalClass.IntroMusicCue.IsPlaying)
                {
                    GlobalClass.IntroMusicCue.Stop(AudioStopOptions.Immediate);
                }
                
                ExitScreen();
            }

            // Passing false for coveredByOtherScreen keeps this screen active under the menus
            // placed on top of it.
            base.Update(gameTime, otherScreenHasFocus, false);
        }

        /// <summary>
        /// Draws the background screen.
        /// </summary>
        public override void Draw(GameTime gameTime)
        {
            SpriteBatch spriteBatch = ScreenManager.SpriteBatch;
            Viewport viewport = ScreenManager.GraphicsDevice.Viewport;
            Rectangle fullscreen = new Rectangle(0, 0, viewport.Width, viewport.Height);
            // TransitionAlpha is used as an equal red, green and blue tint, so each texture fades
            // from black to full colour while the screen transitions in and back out.
            byte fade = TransitionAlpha;

            spriteBatch.Begin(SpriteSortMode.Deferred, BlendState.AlphaBlend);

            // The base layer is either the main menu with the leaderboard or the plane-select
            // backdrop.
            if (GlobalClass.IsPlaneSelect == false)
            {
                spriteBatch.Draw(backgroundTexture, fullscreen, new Color(fade, fade, fade));
                spriteBatch.DrawString(leaderBoardFont, leaderBoard, position, Color.White);
            }
            else if (GlobalClass.IsPlaneSelect == true)
            {
                spriteBatch.Draw(planeSelectBackground, fullscreen, new Color(fade, fade, fade));
            }

            if (GlobalClass.IsDifficultySelect == true)
            {
                spriteBatch.Draw(difficultySelectBackground, fullscreen, new Color(fade, fade, fade));
            }

            // The options backdrop also gets an overlay that shows the current sound setting.
            // Otherwise the transparent bgSwap texture is drawn on the main menu when IsBGSwap is
            // set.
            if (GlobalClass.IsOptionsSelect == true)
            {
                spriteBatch.Draw(optionsBackground, fullscreen, new Color(fade, fade, fade));

                if (GlobalClass.IsSoundPlaying == true)
                {
                    spriteBatch.Draw(optionsSoundOn, fullscreen, new Color(fade, fade, fade));
                }
                else
                {
                    spriteBatch.Draw(optionsSoundOff, fullscreen, new Color(fade, fade, fade));
                }
            }
            else if (GlobalClass.IsPlaneSelect == false
                && GlobalClass.IsBGSwap == true)
            {
                spriteBatch.Draw(bgSwap, fullscreen, new Color(fade, fade, fade));
            }

            if (GlobalClass.IsCreditsSelect == true)
            {
                spriteBatch.Draw(creditsBackground, fullscreen, new Color(fade, fade, fade));
            }

            // Both the level-end and level-start overlays use the textures loaded for
            // GlobalClass.CurrentLevel in LoadContent.
            if (GlobalClass.IsLevelEnd == true)
            {
                spriteBatch.Draw(levelEndTexture, fullscreen, new Color(fade, fade, fade));
            }

            // Each of the six level-start flags draws the same levelStartTexture. Which mission
            // screen appears depends on the level that was loaded, not on which flag is set.
            if (GlobalClass.IsLevelOneStart == true)
            {
                spriteBatch.Draw(levelStartTexture, fullscreen, new Color(fade, fade, fade));
            }

            if (GlobalClass.IsLevelTwoStart == true)
            {
                spriteBatch.Draw(levelStartTexture, fullscreen, new Color(fade, fade, fade));
            }

            if (GlobalClass.IsLevelThreeStart == true)
            {
                spriteBatch.Draw(levelStartTexture, fullscreen, new Color(fade, fade, fade));
            }

            if (GlobalClass.IsLevelFourStart == true)
            {
                spriteBatch.Draw(levelStartTexture, fullscreen, new Color(fade, fade, fade));
            }

            if (GlobalClass.IsLevelFiveStart == true)
            {
                spriteBatch.Draw(levelStartTexture, fullscreen, new Color(fade, fade, fade));
            }

            if (GlobalClass.IsLevelSixStart == true)
            {
                spriteBatch.Draw(levelStartTexture, fullscreen, new Color(fade, fade, fade));
            }

            spriteBatch.End();
        }
    }
}
