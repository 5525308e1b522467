/*
 * Runs a console game on the shared static Environment. It places ten pieces, subscribes to piece
 * deaths, then reads commands from standard input until the stream ends. Each line either selects
 * a square or rotates the selected piece. After every line, valid or not, Show redraws the board,
 * the turn, the targets and the beam from Environment's state.
 */
using System;
using System.Drawing;
using DeflecxionV1;
using Environment = DeflecxionV1.Environment;

namespace Example
{
    //控制台示例：从标准输入读入走法，每行之后打印棋盘
    public class Program
    {
        public static void Main()
        {
            PieceDefinations pieces = new PieceDefinations();
            // The layout is point-symmetric: each golden piece at (x, y) has a silver partner of
            // the same type at (11 - x, 9 - y), and the paired Pyramids' angles differ by 180,
            // e.g. 180 at (1, 3) against 0 at (10, 6).
            pieces.Add(1, 3, PieceType.Pyramid, PieceColor.Golden, 180);
            pieces.Add(2, 4, PieceType.Obelisk, PieceColor.Golden, 0);
            pieces.Add(2, 5, PieceType.Pharaoh, PieceColor.Golden, 0);
            pieces.Add(3, 6, PieceType.Djed, PieceColor.Golden, 0);
            pieces.Add(4, 7, PieceType.Pyramid, PieceColor.Golden, 270);
            pieces.Add(10, 6, PieceType.Pyramid, PieceColor.Silver, 0);
            pieces.Add(9, 5, PieceType.Obelisk, PieceColor.Silver, 0);
            pieces.Add(9, 4, PieceType.Pharaoh, PieceColor.Silver, 0);
            pieces.Add(8, 3, PieceType.Djed, PieceColor.Silver, 0);
            pieces.Add(7, 2, PieceType.Pyramid, PieceColor.Silver, 90);
            // Loading must come before the first Show so the printed board already holds the
            // pieces.
            Environment.LoadPiece(pieces);

            // The handler casts sender to Piece, so a PieceDead raised with any other sender would
            // throw InvalidCastException.
            Environment.Observer.PieceDead += delegate(object sender, DeflecxionEventArgs e)
            {
                Piece piece = (Piece)sender;
                Console.WriteLine("Killed: " + piece.Color + " " + piece.Type + " at " + piece.Position.X + " " + piece.Position.Y);
            };

            Show();
            string line;
            // ReadLine returns null at end of input, which ends the loop and the program.
            while ((line = Console.ReadLine()) != null)
            {
                string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
                int x = 0, y = 0;
                // Rotation needs exactly "r" plus an integer divisible by 90: "r -90" passes
                // because -90 % 90 == 0, while "r 45" falls through to the help text.
                if (words.Length == 2 && words[0] == "r" && int.TryParse(words[1], out x) && x % 90 == 0)
                    Environment.RotateSelectedPiece(x);
                else if (words.Length == 2 && int.TryParse(words[0], out x) && int.TryParse(words[1], out y)
                    && x >= 0 && x < Environment.BoardWidth && y >= 0 && y < Environment.BoardHeight)
                    Environment.SelectSquare(new Point(x, y));
                else
                    Console.WriteLine("Type \"X Y\" to select the square at column X, row Y, or \"r N\" to rotate the selected piece by N degrees (90 or -90).");
                // Show runs after rejected lines too, so the help message is followed by an
                // unchanged board.
                Show();
            }
        }

        //打印棋盘：# 墙，. 空格，其余为 阵营(g/s) + 类型前两个字母 + 角度，如 gPy180
        private static void Show()
        {
            // Three spaces line up with the three-character row labels, and each column is seven
            // characters wide, enough for a six-character cell such as gPy180.
            Console.Write("   ");
            for (int x = 0; x < Environment.BoardWidth; x++)
                Console.Write(x.ToString().PadRight(7));
            Console.WriteLine();
            for (int y = 0; y < Environment.BoardHeight; y++)
            {
                Console.Write(y.ToString().PadRight(3));
                for (int x = 0; x < Environment.BoardWidth; x++)
                {
                    Piece piece = Environment.CheckBoard[x, y].Piece;
                    string cell = ".";
                    // Walls are tested before the general formatting, and the Substring calls need
                    // colour and type names of at least one and two characters.
                    if (piece is Wall)
                        cell = "#";
                    else if (piece != null)
                        cell = piece.Color.ToString().Substring(0, 1).ToLower() + piece.Type.ToString().Substring(0, 2) + piece.Angle;
                    Console.Write(cell.PadRight(7));
                }
                Console.WriteLine();
            }
            Console.WriteLine("Turn: " + Environment.WhosTurn);
            // Targets and the beam print only while Environment reports a selection or a firing
            // beam.
            if (Environment.PieceSelected)
            {
                Console.Write("Selected " + Environment.SelectedPiece.Type + ", targets:");
                foreach (Square square in Environment.TargetSquares)
                    Console.Write(" (" + square.Position.X + " " + square.Position.Y + ")");
                Console.WriteLine();
            }
            if (Environment.Firing)
            {
                Console.Write("Beam:");
                foreach (Point point in Environment.Beam.Path)
                    Console.Write(" (" + point.X + " " + point.Y + ")");
                Console.WriteLine();
            }
            Console.WriteLine();
        }
    }
}
