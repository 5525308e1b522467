/*
 * Models one reflecting face whose angle follows the owning piece's rotation.
 */
using System;

namespace DeflecxionV1
{
    public class Mirror
    {
        public readonly int initAngle;
        private int mAngle;

        public Mirror(int initAngle)
        {
            this.initAngle = initAngle;
            mAngle = initAngle;
        }

        public int Angle
        {
            get { return mAngle; }
            set { mAngle = Environment.FormatAngle(value); }
        }

        public int? Reflect(int incidence)
        {
            // Relative angles from 0 to 180 hit the reflecting side: a 45 mirror turns incidence 0
            // into 0+2*45=90, while incidence 90 gives relative 315 and null.
            int relative = Environment.FormatAngle(mAngle - incidence);
            if (relative > 180)
                return null;
            else
                return Environment.FormatAngle(incidence + relative * 2);
        }
    }
}
