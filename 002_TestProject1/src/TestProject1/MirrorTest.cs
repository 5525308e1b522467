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
            int angle = (45);
            Mirror target = new Mirror(angle);
            int beamAngle = (90);
            int? expected = null;
            System.Diagnostics.Debug.WriteLine("\t45\t135\t225\t315");
            foreach (int inputAngle in new [] {0,90,180,270})
            {
                System.Diagnostics.Debug.Write(inputAngle + ":\t");
                foreach (int mAngle in new[] { 0, 90, 180, 270 })
                {
                   target.Angle = mAngle + target.initAngle;
                    int? result = target.Reflect(inputAngle);
                    System.Diagnostics.Debug.Write(result + "\t");
                }
                System.Diagnostics.Debug.WriteLine("");
            }
        }
    }
}
