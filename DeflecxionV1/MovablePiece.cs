/*
 * Defines the pieces a player can move. Each steps one square onto an empty neighbor whose color
 * is blank or its own, and Pyramid and Djed can also rotate, which re-aims their mirrors. A Djed
 * may also swap with a neighboring Obelisk or Pyramid, which Move handles by putting the
 * destination's occupant on the vacated square.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DeflecxionV1
{
    public abstract class MovablePiece : Piece
    {
        public bool CanMove
        {
            get { return GetMovableSquares().Count > 0; }
        }

        public virtual List<Square> GetMovableSquares()
        {
            List<Square> squares = new List<Square>();
            List<Square> surround = GetSurroundSquares();
            foreach (var aSquare in surround)
            {
                if (aSquare.Piece == null)
                {
                    if (aSquare.Color == this.Color || aSquare.Color == PieceColor.Blank)
                        squares.Add(aSquare);
                }
            }
            return squares;
        }

        public virtual void Move(Point dest)
        {
            Square destSquare = Environment.CheckBoard[dest.X, dest.Y];
            // Read before the swap, because assigning this piece to the destination repoints its
            // Square property.
            Square sourceSquare = Square;
            // The destination is checked again here, so moves to other squares do nothing.
            if (GetMovableSquares().Contains(destSquare))
            {
                // For a plain move the destination was empty and the source is cleared; for a Djed
                // swap the displaced piece takes the source square.
                Piece pieceInDest = destSquare.Piece;
                destSquare.Piece = this;
                sourceSquare.Piece = pieceInDest;
            }
        }
        public virtual void Rotate(int angle)
        {

        }
    }

    public class Pharaoh : MovablePiece
    {
        public Pharaoh(PieceColor color)
            : base()
        {
            mColor = color;
            mType = PieceType.Pharaoh;
            mCanRotate = false;
            base.SetAngle(0);
        }
    }

    public class Obelisk : MovablePiece
    {
        public Obelisk(PieceColor color)
            : base()
        {
            mColor = color;
            mType = PieceType.Obelisk;
            mCanRotate = false;
            base.SetAngle(0);
        }
    }

    public class Pyramid : MovablePiece
    {
        public Pyramid(PieceColor color, int angle)
            : base()
        {
            // One mirror at 45 plus the piece angle; at angle 0 it turns heading 0 to 90 and
            // heading 270 to 180, and beams heading 90 or 180 hit the piece.
            Mirrors.Add(new Mirror(45));

            mColor = color;
            mType = PieceType.Pyramid;
            mCanRotate = true;
            base.SetAngle(angle);
        }

        public override void Rotate(int angle)
        {
            base.SetAngle(Angle + angle);
        }
    }

    public abstract class SwappablePiece : MovablePiece
    {

    }

    public class Djed : SwappablePiece
    {
        public Djed(PieceColor color, int angle)
            : base()
        {
            // Two opposite faces, 45 and 225, so a beam from any of the four directions is
            // reflected and a Djed is never hit.
            Mirrors.Add(new Mirror(45));
            Mirrors.Add(new Mirror(225));

            mColor = color;
            mType = PieceType.Djed;
            mCanRotate = true;
            SetAngle(angle);
        }
        protected override void SetAngle(int angle)
        {
            int newAngle = Environment.FormatAngle(angle);
            // Because both faces are symmetric, angles are kept modulo 180: 270 becomes 90 and
            // puts the mirrors at 135 and 315.
            base.SetAngle(newAngle % 180);
        }
        public override List<Square> GetMovableSquares()
        {
            List<Square> squares = new List<Square>();
            List<Square> surround = GetSurroundSquares();
            foreach (var aSquare in surround)
            {
                if (aSquare.Piece == null)
                {
                    if (aSquare.Color == this.Color || aSquare.Color == PieceColor.Blank)
                        squares.Add(aSquare);
                }
                else if (aSquare.Piece is Obelisk || aSquare.Piece is Pyramid)
                {
                    squares.Add(aSquare);
                }
            }
            return squares;
        }

        public override void Rotate(int angle)
        {
            SetAngle(Angle + angle);
        }

        //Djed比较特别，它内置的两个镜子一样，所以不论镜子实际的角度如何，
        //报告的角度都取模180，避免交换后的Djed自动旋转180度
        public override int Angle
        {
            get { return base.Angle % 180; }
        }
    }

}
