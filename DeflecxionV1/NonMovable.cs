/*
 * Defines the fixed pieces: laser guns that start a beam and walls that absorb one.
 */
using System;

namespace DeflecxionV1
{
    public abstract class NonMovable : Piece
    {
    }

    public class LaserGun : NonMovable
    {
        public LaserGun(PieceColor color, int angle)
            : base()
        {
            mColor = color;
            mType = PieceType.LaserGun;
            mCanRotate = false;
            base.SetAngle(angle);
        }

        private bool mFiring = false;
        public bool Firing
        {
            get { return mFiring; }
        }

        public override int? ShineIn(int angle)
        {
            // A beam reaching a gun stops there without harming it.
            Environment.BeamStop(this);
            return null;
        }

        public Beam Fire()
        {
            mFiring = true;
            // Beam traces its full path in its constructor, starting from the gun's square and
            // moving in the gun's facing; Firing stays true until Environment.StopFire calls Stop.
            return new Beam(Position, Angle);
        }
        public void Stop()
        {
            mFiring = false;
        }
    }
    public class Wall : NonMovable
    {
        public Wall()
            : base()
        {
            mColor = PieceColor.Blank;
            mType = PieceType.Wall;
            base.SetAngle(0);
            mCanRotate = false;
        }

        public override int? ShineIn(int angle)
        {
            Environment.BeamStop(this);
            return null;
        }
    }
}
