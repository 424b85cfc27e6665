#region File Description
//-----------------------------------------------------------------------------
// AnimationDriver.cs
//-----------------------------------------------------------------------------
#endregion

#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.GamerServices;
#endregion

namespace AlliedAssaultSquadron
{
    /// <summary>
    /// Steps a frame index through an Animation on a fixed millisecond interval, in one of three
    /// modes set by AutoSwitchSetup: loop, play once and hold, or back and forth.
    /// </summary>
    class AnimationDriver
    {
        //holds the current animation
        public Animation CurrentAnimation;

        //the index to the current frame
        private int FrameIndex;

        //startingframe
        private int startframe;

        //endingframe
        private int endframe;

        //time interval between frames
        private double millisecondChange;

        //time since last frame change
        private double MillisecondsSinceLastChange;

        //changes when the framedriver reaches the end
        private bool end;

        //if changes when both back and forth are false
        private bool backAndForth;

        //constructors for the animationdriver class
        public AnimationDriver()
        {
            CurrentAnimation = null;
            FrameIndex = 0;
            startframe = 0;
            endframe = 0;
            millisecondChange = 0;
            MillisecondsSinceLastChange = 0;
            end = false;
            backAndForth = false;
        }

        /// <summary>
        /// Only the animation is set here; the interval stays 0, so until AutoSwitchSetup runs,
        /// Update advances a frame on every call.
        /// </summary>
        public AnimationDriver(Animation newAnimation)
        {
            SwitchAnimation(newAnimation);
        }

        /// <summary>
        /// While you can access the CurrentAnimation variable directly,
        /// using this function is recommended.  Using this function will
        /// add Animation switching optimization.  For example, it will
        /// not attempt a switch to the same animation.
        /// </summary>
        /// <param name="newAnimation"></param>
        public void SwitchAnimation(Animation newAnimation)
        {
            // Switching to the animation already playing keeps the frame index and end frame, so
            // calling this every update does not restart it.
            if (CurrentAnimation == newAnimation)
            {
            }
            else
            {
                // startframe, interval and mode are kept; call AutoSwitchSetup after this, since
                // this resets FrameIndex to 0 and endframe to the last frame.
                CurrentAnimation = newAnimation;
                FrameIndex = 0;
                endframe = CurrentAnimation.FrameCount() - 1;
            }
        }

        /// <summary>
        /// Increases the class' FrameIndex variable by 1,
        /// if reaches the end, than loops back to the
        /// beginning
        /// </summary>
        public void IncreaseFrameIndex()
        {
            // Subtracting once is enough because the index was already below FrameCount; with 4
            // frames, 3 wraps to 0.
            FrameIndex++;
            if (!(FrameIndex < CurrentAnimation.FrameCount()))
            {
                FrameIndex -= CurrentAnimation.FrameCount();
            }
        }

        /// <summary>
        /// Decreases the class' FrameIndex variable by 1,
        /// if it goes below zero, than wraps around to the
        /// end
        /// </summary>
        public void DecreaseFrameIndex()
        {
            // With 4 frames, 0 wraps to 3.
            FrameIndex--;
            if (FrameIndex < 0)
            {
                FrameIndex += CurrentAnimation.FrameCount();
            }
        }

        /// <summary>
        /// Class' frame index to the new value given in argument
        /// </summary>
        /// <param name="index"></param>
        public void SetFrameIndex(int index)
        {
            // Brings any int into 0..FrameCount-1 by whole turns; with 4 frames, 9 becomes 1 and
            // -3 becomes 1. FrameCount must be positive.
            FrameIndex = index;
            while (!(FrameIndex < CurrentAnimation.FrameCount()))
            {
                FrameIndex -= CurrentAnimation.FrameCount();
            }
            while (FrameIndex < 0)
            {
                FrameIndex += CurrentAnimation.FrameCount();
            }
        }

        /// <summary>
        /// Method to change the current frame of animation we are playing
        /// </summary>
        /// <param name="gameTime">passed in to monitor time between renders</param>
        public void Update(GameTime gameTime)
        {
            //Update the frame so that it goes to the subsequent frame
            MillisecondsSinceLastChange += gameTime.ElapsedGameTime.TotalMilliseconds;
            // The accumulator is reset to 0, not reduced by the interval, so leftover time is
            // dropped and at most one frame changes per call. With a 100 ms interval and 16 ms
            // steps the frame changes on the 7th call and 12 ms are lost.
            if (MillisecondsSinceLastChange >= millisecondChange)
            {
                
                MillisecondsSinceLastChange = 0;
                // backAndForth takes precedence over end; only when both are false does the
                // animation loop.
                if (backAndForth)
                {
                    BackAndForth();
                }
                else if (end)
                {
                    End();
                }
                else
                {
                    Loop();
                }
            }
        }
        /// <summary>
        /// Loops the framedriver back to the starting point
        /// when it reaches the end
        /// </summary>
        private void Loop()
        {
            // Indices at or past endframe restart at startframe; with start 2 and end 5 the
            // sequence is 2,3,4,5,2.
            if (FrameIndex < endframe)
            {
                IncreaseFrameIndex();
            }
            else
            {
                SetFrameIndex(startframe);
            }
        }
        /// <summary>
        /// Stops the framedriver when it reaches the edn point
        /// of the animation
        /// </summary>
        private void End()
        {
            // Holds at endframe once reached; an index already beyond endframe is left as it is.
            if (FrameIndex < endframe)
            {
                IncreaseFrameIndex();
            }
        }

        /// <summary>
        /// Loops the framedriver between a starting and ending
        /// point.
        /// </summary>
        private void BackAndForth()
        {
            // Here end is reused as the direction flag, true meaning forward, and it flips at each
            // bound: start 0 and end 3 gives 0,1,2,3,2,1,0,1. Because the field is overwritten,
            // turning backAndForth off later without AutoSwitchSetup leaves End mode set by the
            // last direction.
            if (!(FrameIndex < endframe))
            {
                end = false;
            }
            else if (!(FrameIndex > startframe))
            {
                end = true;
            } 
            if (end) IncreaseFrameIndex(); else DecreaseFrameIndex();
        }

        /// <summary>
        /// This method sets up the update variables so the drawframe method can be on
        /// automatic updating (interval, start, end etc...)
        /// </summary>
        /// <param name="startingFrame"></param>
        /// <param name="endingFrame"></param>
        /// <param name="millisecondsChange"></param>
        /// <param name="backAndForth"></param>
        /// <param name="end"></param>
        public void AutoSwitchSetup(int startingFrame, int endingFrame, double millisecondsChange, bool backAndForth, bool end)
        {
            this.backAndForth = backAndForth;
            millisecondChange = millisecondsChange; 
            endframe = endingFrame;
            startframe = startingFrame;
            this.end = end; 
            // FrameIndex takes startingFrame as given, without wrapping, so both bounds should lie
            // within 0..FrameCount-1.
            FrameIndex = startingFrame;
        }

        /// <summary>
        /// Getter method that returns the frameindex
        /// </summary>
        /// <returns>int - returns frameindex</returns>
        public int GetFrameIndex()
        {
            return FrameIndex;
        }

        /// <summary>
        /// The function gets called in the draw to animate this
        /// Go to Animation.DrawFrame to see more options
        /// </summary>
        /// <param name="spriteBatch">spriteBatch spritebatch of the window</param>
        /// <param name="position">Vector2 position of the frame to be drawn</param>
        public void Draw(SpriteBatch spriteBatch, Vector2 position)
        {
            // Every Draw overload reads CurrentAnimation, so an animation must be set first.
            CurrentAnimation.DrawFrame(spriteBatch, FrameIndex, position, SpriteEffects.None);
        }
        public void Draw(SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffect, float rotation)
        {
            CurrentAnimation.DrawFrame(spriteBatch, FrameIndex, position, spriteEffect, rotation);
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffect, float rotation, float scale)
        {
            CurrentAnimation.DrawFrame(spriteBatch, FrameIndex, position, spriteEffect, rotation, scale);
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffect, float rotation, float scale,
                        float layerDepth)
        {
            CurrentAnimation.DrawFrame(spriteBatch, FrameIndex, position, spriteEffect, rotation, scale, layerDepth);
        }

        public void Draw(SpriteBatch spriteBatch, Vector2 position, SpriteEffects spriteEffect, float rotation, float scale,
                         float layerDepth, Microsoft.Xna.Framework.Color color)
        {
            CurrentAnimation.DrawFrame(spriteBatch, FrameIndex, position, spriteEffect, rotation, scale, layerDepth, color);
        }
    }
}
