/*
 * Cuts a sprite sheet into equal frame rectangles and draws one chosen frame with a SpriteBatch.
 * The constructor lays the rectangles out row by row. Every DrawFrame overload looks up the index
 * in that list and draws the frame around its centre. Each longer overload adds one more setting
 * in turn: rotation, scale, layer depth, then tint.
 */
#region Using Statements
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.GamerServices;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using Microsoft.Xna.Framework.Storage;
#endregion

namespace AlliedAssaultSquadron
{
    class Animation
    {
        Texture2D SourceImage;
        int Width;
        int Height;
        byte NumRows;
        byte NumCols;
        Vector2 Origin;

        /// <summary>
        /// Source rectangles in row-major order, so a frame's index is row * NumCols + column.
        /// </summary>
        List<Rectangle> Frame;

        public Animation(Texture2D sourceImage, int xSize, int ySize, byte numRows, byte numCol)
        {
            // Initalise Frames and other classwide variables 
            Frame = new List<Rectangle>();
            this.SourceImage = sourceImage;
            this.Width = xSize;
            this.Height = ySize;
            this.NumRows = numRows;
            this.NumCols = numCol;

            // The pivot is the frame centre, found by integer division, so a 33x33 frame pivots at
            // (16, 16).
            this.Origin = new Vector2(Width / 2, Height / 2);

            int xCount = 1;
            int yCount = 1;

            // The outer loop walks rows and the inner loop walks columns, both counted from 1. For
            // 2 rows and 3 columns of 32x32 frames, index 4 is the second row and second column,
            // giving Rectangle(32, 32, 32, 32).
            while (xCount <= numRows)
            {
                yCount = 1;
                while (yCount <= numCol)
                {
                    Frame.Add(new Rectangle((yCount - 1) * Width, (xCount - 1) * Height, Width, Height));
                    yCount++;
                }
                xCount++;
            }
        }

        public int FrameCount()
        {
            return Frame.Count;
        }

        public void  DrawFrame(SpriteBatch spriteBatch, int frameIndex, Vector2 position, SpriteEffects spriteEffect)
        {

            // An index at or beyond FrameCount draws nothing instead of throwing.
            if (frameIndex < this.Frame.Count)
                spriteBatch.Draw(SourceImage, position, Frame[frameIndex], Color.White, 0.0f, Origin, 1.0f, spriteEffect, 0);
        }

        public void DrawFrame(SpriteBatch spriteBatch, int frameIndex, Vector2 position, SpriteEffects spriteEffect, float rotation)
        {

            if (frameIndex < this.Frame.Count)
                spriteBatch.Draw(SourceImage, position, Frame[frameIndex], Color.White, rotation, Origin, 1.0f, spriteEffect, 0);
        }

        public void DrawFrame(SpriteBatch spriteBatch, int frameIndex, Vector2 position, SpriteEffects spriteEffect, float rotation, float scale)
        {

            if (frameIndex < this.Frame.Count)
                spriteBatch.Draw(SourceImage, position, Frame[frameIndex], Color.White, rotation, Origin, scale, spriteEffect, 0);
        }

        public void DrawFrame(SpriteBatch spriteBatch, int frameIndex, Vector2 position, SpriteEffects spriteEffect, float rotation, float scale, float layerDepth)
        {

            if (frameIndex < this.Frame.Count)
                spriteBatch.Draw(SourceImage, position, Frame[frameIndex], Color.White, rotation, Origin, scale, spriteEffect, layerDepth);
        }

        /// <summary>
        /// Only this overload lets the caller tint the frame; the others draw in white.
        /// </summary>
        public void DrawFrame(SpriteBatch spriteBatch, int frameIndex, Vector2 position, SpriteEffects spriteEffect, float rotation, float scale, float layerDepth, Color color)
        {

            if (frameIndex < this.Frame.Count)
                spriteBatch.Draw(SourceImage, position, Frame[frameIndex], color, rotation, Origin, scale, spriteEffect, layerDepth);
        }

    }
}
