using System.Runtime.ExceptionServices;


namespace Beldevel.BRIDEVIK.ResolveObj.ErosionCalculator
{
    /// <summary>
    /// This class contains the data output. Use this class in conjunction with the
    /// object browser to access the output data.
    /// </summary>
    public class ErosionProfileResult
    {
        /// <summary>
        /// Plain managed holder with no native backing, so values set here stay on this object and
        /// are never written to a native data block.
        /// </summary>
        private double imparValue;
        private double erosionRate;
        private double waterLevelSlope;

        public double impar
        {
            get
            {
                return imparValue;
            }
            set
            {
                imparValue = value;
            }
        }
        public double ErosionRate
        {
            get
            {
                return erosionRate;
            }
            set
            {
                erosionRate = value;
            }
        }
        public double WaterLevelSlope
        {
            get
            {
                return waterLevelSlope;
            }
            set
            {
                waterLevelSlope = value;
            }
        }

        /// <summary>
        /// Parameterless constructor leaves all three values at zero until they are assigned.
        /// </summary>
        public ErosionProfileResult() { }

    }
}
