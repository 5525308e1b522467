using System;
using System.Drawing;
using Microsoft.VisualStudio.TestTools.UnitTesting;
using DeflecxionV1;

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
            int angle = (360);
            Size expected = new Size(1, 0);
            Size actual;
            actual = DeflecxionV1.Environment.AngleToDirection(angle);
            Assert.AreEqual(expected, actual, "DeflecxionV1.Environment.AngleToDirection did not return the expected value.");
             
        }

    }
}
