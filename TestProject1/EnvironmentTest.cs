/*
 * Tests a static game environment: a board ringed by walls with a laser gun at each end, pieces
 * placed from definitions, square selection that yields target squares, and moves, swaps and
 * rotations that fire a gun and trace a beam path. The board, selection, turn and beam all live in
 * shared static state, so ClearBoard resets them before every test. At indexes the board by x then
 * y, and AssertPath compares the beam's turning points in order. Each test drives play only
 * through SelectSquare and RotateSelectedPiece, then inspects squares, pieces, guns and Beam.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DeflecxionV1;
using Environment = DeflecxionV1.Environment;

namespace TestProject1
{
    /// <summary>
    ///This is a test class for EnvironmentTest and is intended
    ///to contain all EnvironmentTest Unit Tests
    ///</summary>
    [TestClass()]
    public class EnvironmentTest
    {
        private TestContext testContextInstance;

        /// <summary>
        ///Gets or sets the test context which provides
        ///information about and functionality for the current test run.
        ///</summary>
        public TestContext TestContext
        {
            get
            {
                return testContextInstance;
            }
            set
            {
                testContextInstance = value;
            }
        }

        /// <summary>
        ///A test for AngleToDirection
        ///</summary>
        [TestMethod()]
        public void AngleToDirectionTest()
        {
            // An angle of 360 is expected to give the same step as 0: one square toward increasing
            // x and none in y.
            int angle = 360;
            Size expected = new Size(1, 0);
            Size actual;
            actual = Environment.AngleToDirection(angle);
            Assert.AreEqual(expected, actual, "DeflecxionV1.Environment.AngleToDirection did not return the expected value.");
             
        }

        //Environment是静态的：每个测试前停止射击、回到黄金方、取消选择并清空内部格子
        [TestInitialize()]
        public void ClearBoard()
        {
            // State carries over between tests, so firing is stopped first. The extra StopFire is
            // used to bring the turn back to Golden, as every test assumes Golden moves first.
            if (Environment.Firing)
                Environment.StopFire();
            if (Environment.WhosTurn != PieceColor.Golden)
                Environment.StopFire();
            Environment.SelectedPiece = null;
            // Only interior squares are cleared, so the border walls and both guns stay in place
            // across tests.
            for (int i = 1; i < Environment.BoardWidth - 1; i++)
                for (int j = 1; j < Environment.BoardHeight - 1; j++)
                    At(i, j).Piece = null;
        }

        private static Square At(int x, int y)
        {
            return Environment.CheckBoard[x, y];
        }

        /// <summary>
        /// Takes flat x,y pairs, so (1,0,1,9) becomes [(1,0),(1,9)]; an odd count throws
        /// IndexOutOfRangeException on xy[i + 1].
        /// </summary>
        private static void AssertPath(params int[] xy)
        {
            List<Point> expected = new List<Point>();
            for (int i = 0; i < xy.Length; i += 2)
                expected.Add(new Point(xy[i], xy[i + 1]));
            // The comparison is order-sensitive: the gun's square comes first, then each turn,
            // then where the beam stops.
            CollectionAssert.AreEqual(expected, Environment.Beam.Path);
        }

        /// <summary>
        ///A test for the board's walls, guns and coloured columns, and LoadPiece
        ///</summary>
        [TestMethod()]
        public void SetUpBoardTest()
        {
            for (int i = 0; i < Environment.BoardWidth; i++)
                for (int j = 0; j < Environment.BoardHeight; j++)
                {
                    bool edge = i == 0 || i == Environment.BoardWidth - 1 || j == 0 || j == Environment.BoardHeight - 1;
                    // The guns sit on the border at (1,0) and (10,9), so those two edge squares
                    // hold guns rather than walls.
                    bool gun = (i == 1 && j == 0) || (i == 10 && j == 9);
                    Assert.AreEqual(edge && !gun, At(i, j).Piece is Wall, i + "," + j);
                    // Colour runs down whole columns, border included: column 1 is Golden, column
                    // 10 is Silver and every other column is Blank.
                    Assert.AreEqual(i == 1 ? PieceColor.Golden : i == 10 ? PieceColor.Silver : PieceColor.Blank, At(i, j).Color);
                }
            Assert.AreSame(Environment.GoldenLaserGun, At(1, 0).Piece);
            Assert.AreEqual(PieceColor.Golden, Environment.GoldenLaserGun.Color);
            // Golden's gun at 90 fires toward increasing y and Silver's at 270 fires toward
            // decreasing y, as the beam paths below show.
            Assert.AreEqual(90, Environment.GoldenLaserGun.Angle);
            Assert.AreSame(Environment.SilverLaserGun, At(10, 9).Piece);
            Assert.AreEqual(PieceColor.Silver, Environment.SilverLaserGun.Color);
            Assert.AreEqual(270, Environment.SilverLaserGun.Angle);

            PieceDefinations pieces = new PieceDefinations();
            pieces.Add(2, 2, PieceType.Pharaoh, PieceColor.Golden, 0);
            pieces.Add(3, 2, PieceType.Obelisk, PieceColor.Silver, 0);
            pieces.Add(4, 2, PieceType.Pyramid, PieceColor.Golden, 270);
            pieces.Add(5, 2, PieceType.Djed, PieceColor.Silver, 270);
            Environment.LoadPiece(pieces);
            PieceType[] types = { PieceType.Pharaoh, PieceType.Obelisk, PieceType.Pyramid, PieceType.Djed };
            for (int i = 0; i < 4; i++)
            {
                Assert.AreEqual(types[i], At(2 + i, 2).Piece.Type);
                Assert.AreEqual(i % 2 == 0 ? PieceColor.Golden : PieceColor.Silver, At(2 + i, 2).Piece.Color);
                Assert.AreEqual(new Point(2 + i, 2), At(2 + i, 2).Piece.Position);
            }
            Assert.AreEqual(270, At(4, 2).Piece.Angle);
            // A Djed loaded at 270 reads back as 90, while the Pyramid keeps 270.
            Assert.AreEqual(90, At(5, 2).Piece.Angle);
        }

        /// <summary>
        ///A test for SelectSquare choosing a piece and its target squares
        ///</summary>
        [TestMethod()]
        public void SelectSquareTest()
        {
            PieceDefinations pieces = new PieceDefinations();
            // The Silver Pharaoh has eight neighbours, and the one at (9,6) holds a piece, which
            // leaves the seven expected targets.
            pieces.Add(9, 5, PieceType.Pharaoh, PieceColor.Silver, 0);
            pieces.Add(9, 6, PieceType.Obelisk, PieceColor.Golden, 0);
            Environment.LoadPiece(pieces);
            Environment.SelectSquare(new Point(9, 5));
            Assert.AreSame(At(9, 5).Piece, Environment.SelectedPiece);
            // The comparison ignores order.
            CollectionAssert.AreEquivalent(new[] { At(8, 4), At(8, 5), At(8, 6), At(9, 4), At(10, 4), At(10, 5), At(10, 6) }, Environment.TargetSquares);

            // Selecting another piece while one is selected switches to it. The Golden Obelisk
            // loses (9,5), which is occupied, and (10,5), (10,6) and (10,7) in Silver's column,
            // leaving four targets.
            Environment.SelectSquare(new Point(9, 6));
            Assert.AreSame(At(9, 6).Piece, Environment.SelectedPiece);
            CollectionAssert.AreEquivalent(new[] { At(8, 5), At(8, 6), At(8, 7), At(9, 7) }, Environment.TargetSquares);
            // Selecting the selected piece again deselects it.
            Environment.SelectSquare(new Point(9, 6));
            Assert.IsFalse(Environment.PieceSelected);
            // An empty square selects nothing.
            Environment.SelectSquare(new Point(5, 5));
            Assert.IsFalse(Environment.PieceSelected);
        }

        /// <summary>
        ///A test for moving a piece, firing the mover's gun and passing the turn
        ///</summary>
        [TestMethod()]
        public void MoveTest()
        {
            PieceDefinations pieces = new PieceDefinations();
            pieces.Add(5, 5, PieceType.Obelisk, PieceColor.Golden, 0);
            Environment.LoadPiece(pieces);
            Piece obelisk = At(5, 5).Piece;
            Environment.SelectSquare(new Point(5, 5));
            // A second selection on a target square moves the piece there and starts the mover's
            // gun.
            Environment.SelectSquare(new Point(5, 6));
            Assert.AreSame(obelisk, At(5, 6).Piece);
            Assert.IsNull(At(5, 5).Piece);
            Assert.IsTrue(Environment.GoldenLaserGun.Firing);
            Assert.IsFalse(Environment.SilverLaserGun.Firing);
            // The beam runs straight down the empty column 1 and stops at the wall at (1,9).
            AssertPath(1, 0, 1, 9);

            // A selection while the beam is shown stops firing, clears Beam and passes the turn to
            // Silver.
            Environment.SelectSquare(new Point(5, 6));
            Assert.IsFalse(Environment.Firing);
            Assert.IsNull(Environment.Beam);
            Assert.AreEqual(PieceColor.Silver, Environment.WhosTurn);
        }

        /// <summary>
        ///A test for a Djed swapping places with a Pyramid or Obelisk
        ///</summary>
        [TestMethod()]
        public void SwapTest()
        {
            PieceDefinations pieces = new PieceDefinations();
            pieces.Add(4, 4, PieceType.Djed, PieceColor.Golden, 0);
            pieces.Add(5, 4, PieceType.Pyramid, PieceColor.Silver, 0);
            pieces.Add(4, 5, PieceType.Obelisk, PieceColor.Silver, 0);
            pieces.Add(3, 3, PieceType.Pharaoh, PieceColor.Silver, 0);
            Environment.LoadPiece(pieces);
            Piece djed = At(4, 4).Piece;
            Piece pyramid = At(5, 4).Piece;
            Environment.SelectSquare(new Point(4, 4));
            // A Djed's targets include adjacent squares holding a Pyramid or an Obelisk, but not
            // one holding a Pharaoh.
            CollectionAssert.Contains(Environment.TargetSquares, At(5, 4));
            CollectionAssert.Contains(Environment.TargetSquares, At(4, 5));
            CollectionAssert.DoesNotContain(Environment.TargetSquares, At(3, 3));

            Environment.SelectSquare(new Point(5, 4));
            Assert.AreSame(djed, At(5, 4).Piece);
            Assert.AreSame(pyramid, At(4, 4).Piece);
            // The swap updates the displaced piece's Position as well as the board.
            Assert.AreEqual(new Point(4, 4), pyramid.Position);
        }

        /// <summary>
        ///A test for RotateSelectedPiece
        ///</summary>
        [TestMethod()]
        public void RotateSelectedPieceTest()
        {
            PieceDefinations pieces = new PieceDefinations();
            pieces.Add(1, 4, PieceType.Pyramid, PieceColor.Golden, 90);
            pieces.Add(10, 5, PieceType.Djed, PieceColor.Silver, 0);
            pieces.Add(5, 5, PieceType.Pharaoh, PieceColor.Golden, 0);
            Environment.LoadPiece(pieces);
            Environment.SelectSquare(new Point(1, 4));
            Environment.RotateSelectedPiece(90);
            Assert.AreEqual(180, At(1, 4).Piece.Angle);
            // Turned to 180, the Pyramid in column 1 takes the downward beam at (1,4) and sends it
            // toward increasing x, across empty row 4, to the wall at (11,4).
            AssertPath(1, 0, 1, 4, 11, 4);

            Environment.SelectSquare(new Point(10, 5));
            Environment.RotateSelectedPiece(90);
            Assert.AreEqual(90, At(10, 5).Piece.Angle);
            // Silver's beam climbs column 10 from (10,9), meets the Djed, now at 90, at (10,5),
            // and turns toward increasing x, ending at (11,5).
            AssertPath(10, 9, 10, 5, 11, 5);

            Environment.SelectSquare(new Point(5, 5));
            Environment.RotateSelectedPiece(90);
            // A Pharaoh's angle stays 0 after RotateSelectedPiece(90), and no gun starts firing.
            Assert.AreEqual(0, At(5, 5).Piece.Angle);
            Assert.IsFalse(Environment.Firing);
        }

        /// <summary>
        ///A test for the beam's path and a piece killed by it
        ///</summary>
        [TestMethod()]
        public void FireTest()
        {
            PieceDefinations pieces = new PieceDefinations();
            pieces.Add(1, 3, PieceType.Pyramid, PieceColor.Golden, 180);
            pieces.Add(5, 2, PieceType.Pyramid, PieceColor.Golden, 0);
            pieces.Add(6, 7, PieceType.Pharaoh, PieceColor.Silver, 0);
            Environment.LoadPiece(pieces);
            Piece pharaoh = At(6, 7).Piece;
            Environment.SelectSquare(new Point(5, 2));
            // The diagonal move places the Pyramid at angle 0 in row 3, where the beam reflected
            // by the Pyramid at (1,3) arrives.
            Environment.SelectSquare(new Point(6, 3));
            // (1,3) turns the downward beam toward increasing x, and (6,3) turns it toward
            // increasing y, so it reaches the Pharaoh at (6,7).
            AssertPath(1, 0, 1, 3, 6, 3, 6, 7);
            // A piece that is hit stays on the board while the beam is shown.
            Assert.AreSame(pharaoh, At(6, 7).Piece);

            Environment.SelectSquare(new Point(6, 3));
            // The hit piece is removed only when firing is stopped.
            Assert.IsNull(At(6, 7).Piece);
        }

        /// <summary>
        ///A test for Observer.PieceDead raised when the beam kills a piece
        ///</summary>
        [TestMethod()]
        public void PieceDeadTest()
        {
            PieceDefinations pieces = new PieceDefinations();
            pieces.Add(5, 5, PieceType.Pharaoh, PieceColor.Golden, 0);
            pieces.Add(10, 4, PieceType.Obelisk, PieceColor.Silver, 0);
            Environment.LoadPiece(pieces);
            Piece obelisk = At(10, 4).Piece;
            List<object> dead = new List<object>();
            // The handler records the sender, which is expected to be the dead piece itself.
            DeflecxionEventHanlder handler = delegate(object sender, DeflecxionEventArgs e) { dead.Add(sender); };
            Environment.Observer.PieceDead += handler;
            Environment.SelectSquare(new Point(5, 5));
            Environment.SelectSquare(new Point(5, 6));
            // Golden's first beam runs down the empty column 1, so nothing dies.
            Assert.AreEqual(0, dead.Count);

            // This stops Golden's beam, and the next selection moves the Pharaoh again on Silver's
            // turn.
            Environment.SelectSquare(new Point(5, 6));
            Environment.SelectSquare(new Point(5, 7));
            // Observer is static, so the handler is detached before the assertion; otherwise it
            // would stay subscribed in later tests.
            Environment.Observer.PieceDead -= handler;
            // The death is reported by the time the second move returns, with no further stop
            // call: only the Silver Obelisk at (10,4), in Silver's column 10.
            CollectionAssert.AreEqual(new[] { obelisk }, dead);
        }
    }
}
