/*
 * Provides the shared piece model: type, color, facing angle, the square the piece stands on and a
 * list of mirrors that decide how a beam interacts with it. Rotating through SetAngle re-aims
 * every mirror, and ShineIn either turns a beam or reports the piece as hit. Factory builds pieces
 * from serialized definitions that Environment.LoadPiece places on the board.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DeflecxionV1
{
    public enum PieceType
    {
        Pharaoh,
        Obelisk,
        Pyramid,
        Djed,
        LaserGun,
        Wall
    }
    public enum PieceColor
    {
        Blank = -1,
        Golden = 0,
        Silver = 1
    }
    public abstract class Piece
    {
        public PieceType Type
        {
            get { return mType; }
        }
        protected PieceType mType;

        protected PieceColor mColor = PieceColor.Blank;
        public PieceColor Color
        {
            get { return mColor; }
            set { mColor = value; }
        }
        protected Square mSquare;

        public Point Position
        {
            // A piece must be placed on a square before Position is read, since mSquare is null
            // until the square's Piece setter links it.
            get { return mSquare.Position; }
        }
        private List<Mirror> mMirrors = new List<Mirror>();
        private int mAngle;  //棋子整体朝向，整体旋转时改变

        public Square Square
        {
            get { return mSquare; }
            set { mSquare = value; }
        }

        public virtual int Angle
        {
            get { return mAngle; }
        }
        protected virtual void SetAngle(int angle)
        {
            mAngle = Environment.FormatAngle(angle);

            //调整内置镜子的朝向
            foreach (Mirror mirror in Mirrors)
            {
                // Each mirror is set from its own initial angle plus the new facing rather than
                // from its current angle, so the result depends only on the latest facing;
                // Mirror.Angle normalizes the sum.
                mirror.Angle = mirror.initAngle + angle;
            }
        }

        public List<Mirror> Mirrors
        {
            get { return mMirrors; }
        }
        protected bool mCanRotate;
        public bool CanRotate { get { return mCanRotate; } }

        public virtual int? ShineIn(int angle)
        {
            // Pharaoh and Obelisk have no mirrors, so any beam reaching them removes them.
            if (Mirrors == null || Mirrors.Count == 0)
            {
                Environment.PieceDead(this);
                return null;
            }
            // The first mirror whose reflecting side faces the beam wins; if none does, the beam
            // struck the piece and it is reported dead.
            foreach (var mirror in Mirrors)
            {
                int? reflect = mirror.Reflect(angle);
                if (reflect != null)
                {
                    return reflect;
                }
            }
            Environment.PieceDead(this);
            return null;
        }

        protected List<Square> GetSurroundSquares()
        {
            List<Square> squares = new List<Square>(8);
            // Collects up to eight neighbors, keeping x in 1..BoardWidth-1 and y in
            // 1..BoardHeight-1.
            for (int i = -1; i <= 1; i++)
            {
                for (int j = -1; j <= 1; j++)
                {
                    if (i == 0 && j == 0)
                        continue;
                    int x = Position.X + i;
                    int y = Position.Y + j;
                    if (x > 0 && x <= Environment.BoardWidth - 1 && y > 0 && y <= Environment.BoardHeight - 1)
                    {
                        squares.Add(Environment.CheckBoard[x, y]);
                    }
                }
            }
            return squares;
        }

        public static Piece Factory(PieceType type, PieceColor color, int angle)
        {
            switch (type)
            {
                case PieceType.Djed:
                    return new Djed(color, angle);
                case PieceType.LaserGun:
                    return new LaserGun(color, angle);
                case PieceType.Obelisk:
                    return new Obelisk(color);
                case PieceType.Pharaoh:
                    return new Pharaoh(color);
                case PieceType.Pyramid:
                    return new Pyramid(color, angle);
                case PieceType.Wall:
                    return new Wall();
                default:
                    // Unknown types yield null, which LoadPiece would place as an empty square.
                    return null;
            }
        }
    }

    /// <summary>
    /// One serializable placement record consumed by Environment.LoadPiece; Angle is ignored for
    /// Obelisk, Pharaoh and Wall.
    /// </summary>
    [Serializable]
    public class PieceDefination
    {
        public int X;
        public int Y;
        public PieceType Type;
        public PieceColor Color;
        public int Angle;

        public PieceDefination() { }
        public void SetValue(int x, int y, PieceType type, PieceColor color, int angle)
        {
            X = x;
            Y = y;
            Type = type;
            Color = color;
            Angle = angle;
        }
    }
    [Serializable]
    public class PieceDefinations : List<PieceDefination>
    {
        public void Add(int x, int y, PieceType type, PieceColor color, int angle)
        {
            PieceDefination def = new PieceDefination();
            def.SetValue(x, y, type, color, angle);
            base.Add(def);
        }
    }
}
