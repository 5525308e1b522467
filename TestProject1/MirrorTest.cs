using Microsoft.VisualStudio.TestTools.UnitTesting;
using DeflecxionV1;

namespace TestProject1
{
    /// <summary>
    ///This is a test class for MirrorTest and is intended
    ///to contain all MirrorTest Unit Tests
    ///</summary>
    [TestClass()]
    public class MirrorTest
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
        ///A test for Reflect
        ///</summary>
        [TestMethod()]
        public void ReflectTest()
        {
            int angle = 45;
            Mirror target = new Mirror(angle);
            int beamAngle = 90;
            int? expected = null;
            //行：光束角度 0/90/180/270，列：镜子角度 45/135/225/315，null 为射中镜子背面
            int?[,] table = { { 90, 270, null, null }, { null, 180, 0, null }, { null, null, 270, 90 }, { 180, null, null, 0 } };
            // Debug output only; the assertions decide the result.
            System.Diagnostics.Debug.WriteLine("\t45\t135\t225\t315");
            foreach (int inputAngle in new [] {0,90,180,270})
            {
                System.Diagnostics.Debug.Write(inputAngle + ":\t");
                foreach (int mAngle in new[] { 0, 90, 180, 270 })
                {
                   // Offsetting by initAngle lets mAngle 0..270 select the four table columns.
                   target.Angle = mAngle + target.initAngle;
                    int? result = target.Reflect(inputAngle);
                    System.Diagnostics.Debug.Write(result + "\t");
                    // Dividing by 90 turns an angle into an index, e.g. 270 / 90 = 3.
                    expected = table[inputAngle / beamAngle, mAngle / beamAngle];
                    Assert.AreEqual(expected, result, "Reflect(" + inputAngle + ") at mirror angle " + target.Angle);
                }
                System.Diagnostics.Debug.WriteLine("");
            }
        }
    }
}
