/*
 * Holds the whole game state in static members: the 12 by 10 board, the two laser guns, the
 * current beam, the selection and whose turn it is. The static constructor builds an empty board
 * ringed by walls with one gun per side, and LoadPiece then places pieces from a definition list.
 * SelectSquare and RotateSelectedPiece drive a turn. A completed action fires the mover's gun at
 * once, and the next SelectSquare call while firing ends the turn through StopFire, which removes
 * any hit piece and passes the turn.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace DeflecxionV1
{
    public class Environment
    {

        public readonly static int BoardHeight = 10;
        public readonly static int BoardWidth = 12;
        public static Square[,] CheckBoard;

        public static LaserGun GoldenLaserGun;
        public static LaserGun SilverLaserGun;
        public static Beam Beam;
        public static Observer Observer = new Observer();

        public static Square SelectedSquare = null;
        public static MovablePiece SelectedPiece = null;
        public static List<Square> TargetSquares = null;
        private static PieceColor mWhosTurn = PieceColor.Golden;

        static Environment()
        {
            // Maps each of the four right angles to a one-square step; 90 is +y, the direction the
            // golden gun on row 0 fires into the board.
            direction = new Dictionary<int, Size>(4);
            direction.Add(0, new Size(1, 0));
            direction.Add(90, new Size(0, 1));
            direction.Add(180, new Size(-1, 0));
            direction.Add(270, new Size(0, -1));

            CheckBoard = new Square[BoardWidth, BoardHeight];
            for (int i = 0; i < BoardWidth; i++)
            {
                for (int j = 0; j < BoardHeight; j++)
                {
                    #region 设置颜色
                    // Column 1 belongs to golden and column 10 to silver; pieces may only step
                    // onto squares of their own color or blank ones.
                    if (i == 1)
                        CheckBoard[i, j] = new Square(PieceColor.Golden, new Point(i, j));
                    else if (i == 10)
                        CheckBoard[i, j] = new Square(PieceColor.Silver, new Point(i, j));
                    else
                        CheckBoard[i, j] = new Square(PieceColor.Blank, new Point(i, j));
                    #endregion

                    #region 设置棋子
                    //只有四周的格子上有棋子
                    if (i == 0 || i == BoardWidth - 1 || j == 0 || j == BoardHeight - 1)
                    {
                        //横轴1,纵轴0的格子，黄金方的激光枪
                        if (i == 1 && j == 0)
                            CheckBoard[i, j].Piece = GoldenLaserGun = new LaserGun(PieceColor.Golden, 90);
                        //横轴10,纵轴9的格子，白银方的激光枪
                        else if (i == 10 && j == 9)
                            CheckBoard[i, j].Piece = SilverLaserGun = new LaserGun(PieceColor.Silver, 270);
                        else
                            CheckBoard[i, j].Piece = new Wall();
                    }
                    #endregion
                }
            }
        }

        public static void LoadPiece(PieceDefinations pieces)
        {
            foreach (var piece in pieces)
            {
                CheckBoard[piece.X, piece.Y].Piece = Piece.Factory(piece.Type, piece.Color, piece.Angle);
            }
        }
        private static Dictionary<int, Size> direction;
        public static Size AngleToDirection(int angle)
        {
            // Only multiples of 90 have keys, so any other angle makes the dictionary lookup
            // throw.
            return direction[FormatAngle(angle)];
        }

        public static int FormatAngle(int angle)
        {
            // Adding 360 until the value is at least 360 makes negatives non-negative before the
            // modulo; for example -90 becomes 270, then 630, and 630 % 360 gives 270.
            while (angle < 360)
            {
                angle += 360;
            }
            return angle % 360;
        }

        public static bool Firing
        {
            get { return GoldenLaserGun.Firing || SilverLaserGun.Firing; }
        }

        public static PieceColor WhosTurn
        {
            get { return mWhosTurn; }
        }

        public static bool PieceSelected
        {
            get { return SelectedPiece != null; }
        }

        private static bool mIsActionCompleted = false;
        public static bool IsActionCompleted
        {
            get { return mIsActionCompleted; }
        }
        
        private static Piece deadPiece;
        public static void PieceDead(Piece piece)
        {
            // The hit piece stays on its square until StopFire removes it.
            deadPiece = piece;
            Observer.OnPieceDead(piece, new DeflecxionEventArgs());
        }
        public static void BeamStop(Piece piece)
        {
        }

        public static void StopFire()
        {
            GoldenLaserGun.Stop();
            SilverLaserGun.Stop();
            Beam = null;
            // Golden is 0 and Silver is 1, so 1 minus the value swaps the turn.
            mWhosTurn = (PieceColor)(1 - (int)mWhosTurn);
            if (deadPiece != null)
                deadPiece.Square.Piece = null;
            deadPiece = null;
        }
        public static void SelectSquare(Point p)
        {
            SelectedSquare = CheckBoard[p.X, p.Y];

            // A beam left from the previous action is finished here, which is where the turn
            // passes to the other player.
            if (Firing)
                StopFire();
            if (PieceSelected)//玩家已经选择了棋子
            {
                if (TargetSquares.Contains(SelectedSquare))
                {//如果选择的方格是标记方格，移动之
                    SelectedPiece.Move(p);
                    PlayerActionComplete();
                    return;
                }

                // Clicking the selected piece's own square again clears the selection.
                if (SelectedSquare.Position == SelectedPiece.Position)
                {
                    SelectedPiece = null;
                    return;
                }
            }
            // Any other square replaces the selection; a square without a movable piece leaves
            // SelectedPiece null and keeps the old TargetSquares.
            SelectedPiece = SelectedSquare.Piece as MovablePiece;
            if (SelectedPiece != null)
            {
                TargetSquares = SelectedPiece.GetMovableSquares();
            }
        }

        public static void RotateSelectedPiece(int angle)
        {
            if (PieceSelected && SelectedPiece.CanRotate)
            {
                SelectedPiece.Rotate(angle);
                PlayerActionComplete();
            }
        }

        private static void PlayerActionComplete()
        {
            SelectedSquare = null;
            SelectedPiece = null;
            TargetSquares = null;
            mIsActionCompleted = true;
            // The beam is traced completely inside Fire, so any hit piece is already recorded
            // through PieceDead when this returns; WhosTurn still names the mover until StopFire.
            if (WhosTurn == PieceColor.Golden)
                Beam = GoldenLaserGun.Fire();
            else
                Beam = SilverLaserGun.Fire();
        }
    }
}
