/*
 * Represents one board cell with its color, position and occupant, and passes beams on to that
 * occupant.
 */
using System.Drawing;

namespace DeflecxionV1
{
    public class Square
    {

        protected bool mShineStatus = false;
        protected PieceColor mColor;

        protected Piece mPiece;
        protected Point mPosition;        //格子位置

        public Square(PieceColor color, Point position)
        {
            mColor = color;
            mPosition = position;
        }

        public bool ShineStatus
        {
            get { return mShineStatus; }
            set { mShineStatus = value; }
        }

        public PieceColor Color
        {
            get { return mColor; }
            set { mColor = value; }
        }

        public Piece Piece
        {
            get { return mPiece; }
            set
            {
                mPiece = value;
                // Only a non-null piece is linked back; clearing a square leaves the removed piece
                // still pointing at it.
                if (mPiece != null)
                    mPiece.Square = this;
            }
        }

        public Point Position
        {
            get { return mPosition; }
            set { mPosition = value; }
        }

        public int? ShineIn(int angle)
        {
            // An empty square lets the beam continue with the same angle.
            if (mPiece == null)
            {
                return angle;
            }
            return mPiece.ShineIn(angle);
        }
    }
}
