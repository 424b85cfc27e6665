/*
 * Holds the game's shared state as static members that any screen can read or write. Menu screens
 * use it to pass choices along: DifficultySelectScreen stores the difficulty and flips the menu
 * flags before it opens PlaneSelectScreen, and SaveWarningScreen places the chosen storage device
 * in GlobalSave.SaveDevice. Besides flags, the class keeps player indices, plane numbers, scores,
 * continues, the audio engine, banks and cues, the storage device and the loaded save data.
 * resetGlobalClass puts most gameplay flags, counters and scores back to their starting values,
 * but leaves player indices, level, difficulty, audio objects and storage untouched.
 */
using System;
using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Storage;
using Microsoft.Xna.Framework.Audio;

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// Every member is static, so one copy is shared by the whole process for as long as it runs.
    /// Each property is a bare get/set over its field, with no validation, locking or change
    /// events, so whatever a caller assigns is stored as-is.
    /// </summary>
    static class GlobalClass
    {

        ////////////////////////////////////
        ////                            ////
        //            Gameplay            //
        ////                            ////
        ////////////////////////////////////

        static PlayerIndex controlling_player;

        /// <summary>
        /// The backing field is never initialised, so it reads as the enum's zero value,
        /// PlayerIndex.One, until something assigns it; resetGlobalClass does not change it.
        /// </summary>
        public static PlayerIndex ControllingPlayer
        {
            get { return controlling_player; }
            set { controlling_player = value; }
        }

        /// <summary>
        /// The four player index fields all start at the enum's zero value, PlayerIndex.One, so
        /// until they are assigned all four read the same index; resetGlobalClass leaves them as
        /// they are.
        /// </summary>
        static PlayerIndex playerOneIndex_globalVar;

        public static PlayerIndex PlayerOneIndex
        {
            get { return playerOneIndex_globalVar; }
            set { playerOneIndex_globalVar = value; }
        }

        static PlayerIndex playerTwoIndex_globalVar;

        public static PlayerIndex PlayerTwoIndex
        {
            get { return playerTwoIndex_globalVar; }
            set { playerTwoIndex_globalVar = value; }
        }

        static PlayerIndex playerThreeIndex_globalVar;

        public static PlayerIndex PlayerThreeIndex
        {
            get { return playerThreeIndex_globalVar; }
            set { playerThreeIndex_globalVar = value; }
        }

        static PlayerIndex playerFourIndex_globalVar;

        public static PlayerIndex PlayerFourIndex
        {
            get { return playerFourIndex_globalVar; }
            set { playerFourIndex_globalVar = value; }
        }

        /// <summary>
        /// A plain int that starts at 0, has no range check and is not cleared by resetGlobalClass.
        /// </summary>
        static int whichPlayerIndex_global;

        public static int WhichPlayerIndex
        {
            get { return whichPlayerIndex_global; }
            set { whichPlayerIndex_global = value; }
        }

        /// <summary>
        /// Which Level we are playing
        /// </summary>
        static Level currentLevel_globalVar = Level.levelOne;

        /// <summary>
        /// Starts at Level.levelOne. resetGlobalClass does not touch it, so after a reset it keeps
        /// whatever level was last assigned.
        /// </summary>
        public static Level CurrentLevel
        {
            get { return currentLevel_globalVar; }
            set { currentLevel_globalVar = value; }
        }

        /// <summary>
        /// DifficultySelectScreen sets this to true in its constructor and back to false when an
        /// entry is selected or the menu is cancelled.
        /// </summary>
        static bool IsMenuOpen_globalVar = false;
        public static bool IsMenuOpen
        {
            get { return IsMenuOpen_globalVar; }
            set { IsMenuOpen_globalVar = value; }
        }

        //////GameMenu(s) GLOBALVAR/////


        static bool IsDifficultySelect_globalVar = false;
        /// <summary>
        /// DifficultySelectScreen clears this in all three selection handlers and in OnCancel;
        /// resetGlobalClass also clears it.
        /// </summary>
        public static bool IsDifficultySelect
        {
            get { return IsDifficultySelect_globalVar; }
            set { IsDifficultySelect_globalVar = value; }
        }

        static bool IsPlaneSelect_globalVar = false;
        /// <summary>
        /// Each difficulty handler sets this to true just before it adds a PlaneSelectScreen.
        /// </summary>
        public static bool IsPlaneSelect
        {
            get { return IsPlaneSelect_globalVar; }
            set { IsPlaneSelect_globalVar = value; }
        }

        static bool IsOptionsSelect_globalVar = false;
        public static bool IsOptionsSelect
        {
            get { return IsOptionsSelect_globalVar; }
            set { IsOptionsSelect_globalVar = value; }
        }

        static bool IsCreditsSelect_globalVar = false;
        /// <summary>
        /// resetGlobalClass clears the other menu flags but not this one, so a true value survives
        /// a reset.
        /// </summary>
        public static bool IsCreditsSelect
        {
            get { return IsCreditsSelect_globalVar; }
            set { IsCreditsSelect_globalVar = value; }
        }

        /////// Play Screens and Other
        ///

        static bool IsContinue_globalVar = false;
        public static bool IsContinue
        {
            get { return IsContinue_globalVar; }
            set { IsContinue_globalVar = value; }

        }

        /// <summary>
        /// The backing field's name differs from its property: ShouldExit reads and writes
        /// planeSelect_shouldExit.
        /// </summary>
        static bool planeSelect_shouldExit = false;

        public static bool ShouldExit
        {
            get { return planeSelect_shouldExit; }
            set { planeSelect_shouldExit = value; }
        }

        static bool isReturned = false;

        public static bool Returned
        {
            get { return isReturned; }
            set { isReturned = value; }
        }

        /// <summary>
        /// Starts at 3, and resetGlobalClass puts it back to 3. The setter has no bounds, so a
        /// value below zero is stored as given.
        /// </summary>
        static int Continues_globalVar = 3;

        public static int Continues
        {
            get { return Continues_globalVar; }
            set { Continues_globalVar = value; }
        }

        /////// Levels Global(s) ///////

        static bool IsLevelOneStart_globalVar = false;
        /// <summary>
        /// The start and end flags come in pairs for levels one to six. Level one's end flag is
        /// IsLevelEnd, not a numbered name. All twelve start false and resetGlobalClass sets each
        /// of them back to false.
        /// </summary>
        public static bool IsLevelOneStart
        {
            get { return IsLevelOneStart_globalVar; }
            set { IsLevelOneStart_globalVar = value; }
        }

        static bool IsLevelEnd_globalVar = false;
        public static bool IsLevelEnd
        {
            get { return IsLevelEnd_globalVar; }
            set { IsLevelEnd_globalVar = value; }
        }

        static bool IsLevelTwoStart_globalVar = false;
        public static bool IsLevelTwoStart
        {
            get { return IsLevelTwoStart_globalVar; }
            set { IsLevelTwoStart_globalVar = value; }
        }

        static bool IsLevelTwoEnd_globalVar = false;
        public static bool IsLevelTwoEnd
        {
            get { return IsLevelTwoEnd_globalVar; }
            set { IsLevelTwoEnd_globalVar = value; }
        }


        static bool IsLevelThreeStart_globalVar = false;
        public static bool IsLevelThreeStart
        {
            get { return IsLevelThreeStart_globalVar; }
            set { IsLevelThreeStart_globalVar = value; }
        }

        static bool IsLevelThreeEnd_globalVar = false;
        public static bool IsLevelThreeEnd
        {
            get { return IsLevelThreeEnd_globalVar; }
            set { IsLevelThreeEnd_globalVar = value; }
        }


        static bool IsLevelFourStart_globalVar = false;
        public static bool IsLevelFourStart
        {
            get { return IsLevelFourStart_globalVar; }
            set { IsLevelFourStart_globalVar = value; }
        }

        static bool IsLevelFourEnd_globalVar = false;
        public static bool IsLevelFourEnd
        {
            get { return IsLevelFourEnd_globalVar; }
            set { IsLevelFourEnd_globalVar = value; }
        }

        static bool IsLevelFiveStart_globalVar = false;
        public static bool IsLevelFiveStart
        {
            get { return IsLevelFiveStart_globalVar; }
            set { IsLevelFiveStart_globalVar = value; }
        }

        static bool IsLevelFiveEnd_globalVar = false;
        public static bool IsLevelFiveEnd
        {
            get { return IsLevelFiveEnd_globalVar; }
            set { IsLevelFiveEnd_globalVar = value; }
        }

        static bool IsLevelSixStart_globalVar = false;
        public static bool IsLevelSixStart
        {
            get { return IsLevelSixStart_globalVar; }
            set { IsLevelSixStart_globalVar = value; }
        }

        static bool IsLevelSixEnd_globalVar = false;
        public static bool IsLevelSixEnd
        {
            get { return IsLevelSixEnd_globalVar; }
            set { IsLevelSixEnd_globalVar = value; }
        }


        /////// Level Playing Global(s) ///////
        static bool IsLevelOne_globalVar = false;
        /// <summary>
        /// Six separate booleans; nothing in this class keeps only one of them true at a time, so
        /// callers must clear the old level's flag themselves.
        /// </summary>
        public static bool IsLevelOne
        {
            get { return IsLevelOne_globalVar; }
            set { IsLevelOne_globalVar = value; }
        }

        static bool IsLevelTwo_globalVar = false;
        public static bool IsLevelTwo
        {
            get { return IsLevelTwo_globalVar; }
            set { IsLevelTwo_globalVar = value; }
        }

        static bool IsLevelThree_globalVar = false;
        public static bool IsLevelThree
        {
            get { return IsLevelThree_globalVar; }
            set { IsLevelThree_globalVar = value; }
        }

        static bool IsLevelFour_globalVar = false;
        public static bool IsLevelFour
        {
            get { return IsLevelFour_globalVar; }
            set { IsLevelFour_globalVar = value; }
        }

        static bool IsLevelFive_globalVar = false;
        public static bool IsLevelFive
        {
            get { return IsLevelFive_globalVar; }
            set { IsLevelFive_globalVar = value; }
        }

        static bool IsLevelSix_globalVar = false;
        public static bool IsLevelSix
        {
            get { return IsLevelSix_globalVar; }
            set { IsLevelSix_globalVar = value; }
        }


        ////// Player Global Number(s) /////

        static int pOneNumber = 0;

        /// <summary>
        /// The four plane numbers start at 0 and go back to 0 on resetGlobalClass; any int is
        /// accepted.
        /// </summary>
        public static int POnePlaneNumber
        {
            get { return pOneNumber; }
            set { pOneNumber = value; }
        }

        static int pTwoNumber = 0;

        public static int PTwoPlaneNumber
        {
            get { return pTwoNumber; }
            set { pTwoNumber = value; }
        }

        static int pThreeNumber = 0;

        public static int PThreePlaneNumber
        {
            get { return pThreeNumber; }
            set { pThreeNumber = value; }
        }

        static int pFourNumber = 0;

        public static int PFourPlaneNumber
        {
            get { return pFourNumber; }
            set { pFourNumber = value; }
        }

        // Matters only for handling powerups properly
        static int playerLevel = 0;

        /// <summary>
        /// ATTENTION: 0 = Easy, 1 = Normal, 2 = Hard
        /// </summary>
        static int gameDifficultySetting = 0;

        /// <summary>
        /// ATTENTION: 0 = Easy, 1 = Normal, 2 = Hard
        /// </summary>
        public static int GameDifficultySetting
        {
            // The getter and setter pass any int through. DifficultySelectScreen writes 0, 1 or 2
            // for Easy, Normal and Hard. resetGlobalClass does not touch this field, so the chosen
            // difficulty outlasts a reset.
            get { return gameDifficultySetting; }
            set { gameDifficultySetting = value; }
        }


        /// <summary>
        /// Starts at 0 and goes back to 0 in resetGlobalClass together with the plane numbers.
        /// </summary>
        public static int PlayerLevel
        {
            get { return playerLevel; }
            set { playerLevel = value; }
        }

        /// <summary>
        /// These flags are numbered 0 to 3, while the index, plane and score members are named One
        /// to Four. All four start false and resetGlobalClass clears them.
        /// </summary>
        static bool player0_wasAlive = false;

        public static bool Player0_WasAlive
        {
            get { return player0_wasAlive; }
            set { player0_wasAlive = value; }
        }

        static bool player1_wasAlive = false;

        public static bool Player1_WasAlive
        {
            get { return player1_wasAlive; }
            set { player1_wasAlive = value; }
        }

        static bool player2_wasAlive = false;

        public static bool Player2_WasAlive
        {
            get { return player2_wasAlive; }
            set { player2_wasAlive = value; }
        }

        static bool player3_wasAlive = false;

        public static bool Player3_WasAlive
        {
            get { return player3_wasAlive; }
            set { player3_wasAlive = value; }
        }

        /// <summary>
        /// Starts false and goes back to false on resetGlobalClass.
        /// </summary>
        static bool is_GameOver = false;

        public static bool IsGameOver
        {
            get { return is_GameOver; }
            set { is_GameOver = value; }
        }

        /// <summary>
        /// Starts false and goes back to false on resetGlobalClass, so after a reset it reads as if
        /// no difficulty has been picked.
        /// </summary>
        static bool IsGameStarted_globalVar = false;

        /// <summary>
        /// Has a selection been made on the DifficultySelectMenu?
        /// </summary>
        public static bool IsGameStarted
        {
            get { return IsGameStarted_globalVar; }
            set { IsGameStarted_globalVar = value; }
        }

        ///////////////////////////////////
        ////                           ////
        ////        Background         ////
        ////                           ////
        ///////////////////////////////////

        static bool IsBGSwap_globalVar = false;

        /// <summary>
        /// Starts false and goes back to false on resetGlobalClass.
        /// </summary>
        public static bool IsBGSwap
        {
            get { return IsBGSwap_globalVar; }
            set { IsBGSwap_globalVar = value; }
        }

        ///////////////////////////////////
        ////                           ////
        ////          Sounds           ////
        ////                           ////
        ///////////////////////////////////
        
        /// <summary>
        /// Contains the 4 different explosion cues as references
        /// </summary>
        static public List<Cue> ExplosionCues = new List<Cue>();

        /// <summary>
        /// Contains the 2 different Powerup cues as references
        /// </summary>
        static public List<Cue> PowerupCues = new List<Cue>();

        /// <summary>
        /// Contains the 3 different Ricochet cues as references
        /// </summary>
        static public List<Cue> RicochetCues = new List<Cue>();

        /// <summary>
        /// Contains the 3 different Bomb cues as references
        /// </summary>
        static public List<Cue> BombCues = new List<Cue>();

        /// <summary>
        /// The audio engine, sound bank and wave bank stay null until assigned. resetGlobalClass
        /// leaves them alone, so loaded audio outlasts a game reset. The cue lists above start
        /// empty and GlobalClass never adds to them.
        /// </summary>
        static AudioEngine audioEngine_globalVar;

        public static AudioEngine AudioEngine
        {
            get { return audioEngine_globalVar; }
            set { audioEngine_globalVar = value; }
        }

        static SoundBank soundBank_globalVar;

        public static SoundBank SoundBank
        {
            get { return soundBank_globalVar; }
            set { soundBank_globalVar = value; }
        }

        static WaveBank waveBank_globalVar;

        public static WaveBank WaveBank
        {
            get { return waveBank_globalVar; }
            set { waveBank_globalVar = value; }
        }

        //////////////
        // Music Cues
        ////////////

        static Cue introMusic_cue;

        /// <summary>
        /// Each music cue stays null until assigned and is not cleared by resetGlobalClass, so
        /// callers must check for null before playing or stopping one.
        /// </summary>
        public static Cue IntroMusicCue
        {
            get { return introMusic_cue; }
            set { introMusic_cue = value; }
        }

        static Cue gameMusic_cue;

        public static Cue GameMusicCue
        {
            get { return gameMusic_cue; }
            set { gameMusic_cue = value; }
        }

        static Cue bossMusic_cue;

        public static Cue BossMusicCue
        {
            get { return bossMusic_cue; }
            set { bossMusic_cue = value; }
        }

        static Cue levelEndMusic_cue;

        public static Cue LevelEndMusicCue
        {
            get { return levelEndMusic_cue; }
            set { levelEndMusic_cue = value; }
        }

        static Cue gameOverMusic_cue;

        public static Cue GameOverMusicCue
        {
            get { return gameOverMusic_cue; }
            set { gameOverMusic_cue = value; }
        }

        static Cue youWinMusic_cue;

        public static Cue YouWinMusicCue
        {
            get { return youWinMusic_cue; }
            set { youWinMusic_cue = value; }
        }
        
        ///////////////////////////////////
        ////                           ////
        ////          Storage          ////
        ////                           ////
        ///////////////////////////////////

        static StorageDevice storageDevice_globalVar;
        /// <summary>
        /// The storage device and the async result are stored separately, and nothing here keeps
        /// them in step. Neither is cleared by resetGlobalClass.
        /// </summary>
        static IAsyncResult result_globalVar;

        public static StorageDevice StorageDevice
        {
            get { return storageDevice_globalVar; }
            set { storageDevice_globalVar = value; }
        }

        public static IAsyncResult AsyncResult
        {
            get { return result_globalVar; }
            set { result_globalVar = value; }
        }

        /// <summary>
        /// Starts true, and resetGlobalClass sets it back to true rather than false, so a reset
        /// turns sound back on.
        /// </summary>
        static bool isSound_globalvar = true;

        /// <summary>
        /// Are the sounds playing?
        /// </summary>
        public static bool IsSoundPlaying
        {
            get { return isSound_globalvar; }
            set { isSound_globalvar = value; }
        }
        
        // Saving and Loading Gameplay stuff

        static GameStateManagement.SaveGameData data_globalVar;

        /// <summary>
        /// Null until assigned and kept across resetGlobalClass, so loaded save data outlasts a
        /// game reset.
        /// </summary>
        public static GameStateManagement.SaveGameData Data
        {
            get { return data_globalVar; }
            set { data_globalVar = value; }
        }

        // Player scores

        static int PlayerOneScore = 0;

        /// <summary>
        /// The four scores start at 0 and resetGlobalClass sets each back to 0; the setters take
        /// any int without checks.
        /// </summary>
        public static int POneScore
        {
            get { return PlayerOneScore; }
            set { PlayerOneScore = value; }
        }

        static int PlayerTwoScore = 0;

        public static int PTwoScore
        {
            get { return PlayerTwoScore; }
            set { PlayerTwoScore = value; }
        }

        static int PlayerThreeScore = 0;

        public static int PThreeScore
        {
            get { return PlayerThreeScore; }
            set { PlayerThreeScore = value; }
        }

        static int PlayerFourScore = 0;

        public static int PFourScore
        {
            get { return PlayerFourScore; }
            set { PlayerFourScore = value; }
        }

        static bool AdjPlayerScore = false;

        /// <summary>
        /// Starts false and goes back to false on resetGlobalClass, together with the scores.
        /// </summary>
        public static bool AdjPScore
        {
            get { return AdjPlayerScore; }
            set { AdjPlayerScore = value; }
        }



        /// <summary>
        /// Writes fixed starting values over the menu, level, player, game-over, background, sound
        /// and score state. It keeps controlling and numbered player indices, WhichPlayerIndex,
        /// CurrentLevel, IsCreditsSelect, the difficulty, all audio objects and cues, storage and
        /// Data. The assignments are independent of one another, so their order does not matter.
        /// </summary>
        public static void resetGlobalClass()
        {

            IsMenuOpen_globalVar = false;
            IsPlaneSelect_globalVar = false;
            IsDifficultySelect_globalVar = false;
            planeSelect_shouldExit = false;
            IsOptionsSelect_globalVar = false;
            IsContinue_globalVar = false;
            isReturned = false;
            // Matches the field's initial value of 3, so each fresh game gets the same number of
            // continues.
            Continues_globalVar = 3;

            IsLevelOneStart_globalVar = false;
            IsLevelEnd_globalVar = false;
            IsLevelTwoStart_globalVar = false;
            IsLevelTwoEnd_globalVar = false;
            IsLevelThreeStart_globalVar = false;
            IsLevelThreeEnd_globalVar = false;
            IsLevelFourStart_globalVar = false;
            IsLevelFourEnd_globalVar = false;
            IsLevelFiveStart_globalVar = false;
            IsLevelFiveEnd_globalVar = false;
            IsLevelSixStart_globalVar = false;
            IsLevelSixEnd_globalVar = false;


            // Plane selections and PlayerLevel go back to 0, the same values as their field
            // initialisers.
            pOneNumber = 0;
            pTwoNumber = 0;
            pThreeNumber = 0;
            pFourNumber = 0;
            playerLevel = 0;

            player0_wasAlive = false;
            player1_wasAlive = false;
            player2_wasAlive = false;
            player3_wasAlive = false;

            is_GameOver = false;

            IsGameStarted_globalVar = false;
            IsBGSwap_globalVar = false;
            IsLevelOne_globalVar = false;
            IsLevelTwo_globalVar = false;
            IsLevelThree_globalVar = false;
            IsLevelFour_globalVar = false;
            IsLevelFive_globalVar = false;
            IsLevelSix_globalVar = false;

            ////////////////////////////////////
            ////                            ////
            ////            Audio           ////
            ////                            ////
            ////////////////////////////////////
            isSound_globalvar = true;

            // Scores go to zero and the adjust-score flag is cleared, the same values as their
            // field initialisers.
            PlayerOneScore = 0;
            PlayerTwoScore = 0;
            PlayerThreeScore = 0;
            PlayerFourScore = 0;
            AdjPlayerScore = false;

        }
    }

    /// <summary>
    /// Holds the names used for saving and the active save device. All of these are static fields,
    /// not properties, so any code can overwrite them directly.
    /// </summary>
    public class GlobalSave
    {
        /// <summary>
        /// File Name for options save.
        /// </summary>
        public static string fileName_options = @"alliedsave";

        /// <summary>
        /// Container name for saves.
        /// </summary>
        public static string containerName = @"AlliedAssaultSquadronSave";

        /// <summary>
        /// SaveWarningScreen sets this to the selected device when one is chosen, just before it
        /// calls SaveGame.Load. It sets it back to null when the selector is cancelled or the
        /// device is disconnected, so readers must allow for null.
        /// </summary>
        public static EasyStorage.IAsyncSaveDevice SaveDevice;
        
    }
}
