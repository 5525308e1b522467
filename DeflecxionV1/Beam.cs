/*
 * Traces a laser beam from a start point and heading, stepping one square at a time and letting
 * each square's ShineIn pass, turn or stop it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DeflecxionV1
{
    public class Beam
    {
        private List<Point> mPath;
        public List<Point> Path
        {
            get { return mPath; }
        }
        public Beam(Point start,int angle)
        {
            mPath = new List<Point>();
            mPath.Add(start);
            Square[,] checkBoard = Environment.CheckBoard;
            Size direction;
            Square square;
            int? reflectAngle = angle;
            do
            {
                angle = reflectAngle.Value;
                direction = Environment.AngleToDirection(angle);
                square = checkBoard[start.X + direction.Width, start.Y + direction.Height];
                reflectAngle = square.ShineIn(angle);
                // A null result also differs from angle, so the square where the beam stops ends
                // the path; straight passes add nothing.
                if (angle != reflectAngle)
                {
                    mPath.Add(square.Position);
                }
                start = square.Position;
            } while (reflectAngle != null);
        }
    }

}
