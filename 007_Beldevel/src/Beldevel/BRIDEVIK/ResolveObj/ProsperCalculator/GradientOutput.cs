/*
 * Holds the per-point results of a gradient calculation in the profile list and exposes them in
 * three ways: as whole-column arrays, as single-value getters with a bounds check, and as DataSet
 * tables built by BuildDataSetTables. Every accessor reads profile at the moment it is called, so
 * the list must be filled before reading, and BuildDataSetTables must run again after the list
 * changes for the tables to match. DataServer passes eight scalar results through an
 * RslvOpenServerData request, stopping at the first nonzero status. GetStream writes the same
 * eight values after a version number, and disposal goes through Dispose(bool).
 */
using Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator;
using Beldevel.BRIDEVIK.ResolveObj.PxMathLib;
using Beldevel.BRIDEVIK.ResolveObj.TraceLog;
using PxManagedUtils;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace Beldevel.BRIDEVIK.ResolveObj.ProsperCalculator
{
    public partial class GradientOutput : RslvOpenServerObj, IDisposable
    {
        /// <summary>
        /// Native pointer handed to the constructor and stored unchanged; the constructor does not
        /// allocate or copy what it points to.
        /// </summary>
        private unsafe CalculatorHandle* calculatorHandle;

        /// <summary>
        /// Created once in the constructor and never replaced by the code here. BuildDataSetTables
        /// clears and refills its tables from profile, so its contents are only as current as the
        /// last call to that method.
        /// </summary>
        internal DataSet dataSet;

        /// <summary>
        /// Ordered results with one entry per calculated point; index n here is index n in every
        /// profile array, getter and DataSet table. It is a public field, so outside code can
        /// replace or empty it, and every accessor below dereferences it, so it must not be set to
        /// null.
        /// </summary>
        public List<GradientProfileResult> profile;

        /// <summary>
        /// Shared by all instances and written as the first four bytes of GetStream, ahead of the
        /// eight doubles, so a reader can check which field layout follows before reading them.
        /// </summary>
        internal static int StreamVersion = 1;

        /// <summary>
        /// Reads profile.Count directly, so it is 0 for a new object and follows the list as
        /// entries are added or removed.
        /// </summary>
        [Category("Profile")]
        [Browsable(true)]
        [Description("Number of entries")]
        public int ProfileCount => profile.Count;

        /// <summary>
        /// Category and Browsable place this property in a Profile group of a standard property
        /// grid, and Description supplies its help text; the same attribute set repeats on each
        /// profile array below.
        /// </summary>
        [Category("Profile")]
        [Browsable(true)]
        [Description("Regime profile")]
        [WrkBrowseable(false)]
        public int[] RegimeProfileArray
        {
            // Builds a new array on every read, so the caller gets a snapshot: writing into it
            // does not change profile, and reading it inside a loop allocates each time.
            get
            {
                // The array size and the loop bound both come from profile.Count, so the result is
                // exactly one element per point and is a zero-length array, not null, when the
                // list is empty.
                int[] array = new int[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    // Copies the integer Regime of each point; with three points whose Regime
                    // values are 2, 2 and 5, the result is {2, 2, 5}.
                    array[i] = gradientProfileResult.Regime;
                }
                return array;
            }
        }

        /// <summary>
        /// Only the upper bound is checked: any n at or above Count returns 0, while a negative n
        /// reaches profile[n] and List&lt;T&gt; throws ArgumentOutOfRangeException. Unlike the
        /// double getters, which fall back to RslvConstants.LdNA, this integer getter falls back to
        /// 0, so a result of 0 may mean either a stored 0 or an index past the end.
        /// </summary>
        public int get_RegimeProfile(int n) => n < profile.Count ? profile[n].Regime : 0;

        /// <summary>
        /// Same copying pattern as RegimeProfileArray, applied to the integer Hydrate field of each
        /// point.
        /// </summary>
        [WrkBrowseable(false)]
        [Browsable(true)]
        [Category("Profile")]
        [Description("Hydrate formation profile")]
        public int[] HydrateProfileArray
        {
            get
            {
                int[] array = new int[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.Hydrate;
                }
                return array;
            }
        }

        /// <summary>
        /// Falls back to 0 for n &gt;= Count, as get_RegimeProfile does; with Count 4, n = 3
        /// returns the last point's Hydrate and n = 4 returns 0.
        /// </summary>
        public int get_HydrateProfile(int n) => n < profile.Count ? profile[n].Hydrate : 0;

        /// <summary>
        /// Pressure column in list order; entry i comes from profile[i], so it lines up by index
        /// with TVDProfileArray[i] and MSDProfileArray[i].
        /// </summary>
        [Browsable(true)]
        [Description("Pressure profile")]
        [WrkBrowseable(false)]
        [Category("Profile")]
        public double[] PressureProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.Pressure;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns profile[n].Pressure for 0 &lt;= n &lt; Count and RslvConstants.LdNA for any
        /// larger n, so a caller walking past the end gets a missing-value marker instead of an
        /// exception. Example: with five points, n = 4 reads the last pressure and n = 5 returns
        /// LdNA.
        /// </summary>
        public double get_PressureProfile(int n)
        {
            double result;
            // The check is only n < profile.Count, so a negative n falls into profile[n] and
            // throws ArgumentOutOfRangeException; every single-value getter below uses the same
            // check.
            if (n < profile.Count)
            {
                result = profile[n].Pressure;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Temperature column; its length equals ProfileCount at the moment of the read.
        /// </summary>
        [WrkBrowseable(false)]
        [Category("Profile")]
        [Browsable(true)]
        [Description("Temperature profile")]
        public double[] TemperatureProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.Temperature;
                }
                return array;
            }
        }

        /// <summary>
        /// Same bounds rule as get_PressureProfile: an index inside the list reads
        /// profile[n].Temperature, and an index at or past Count gives RslvConstants.LdNA.
        /// </summary>
        public double get_TemperatureProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].Temperature;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// TVD column in list order; BuildDataSetTables adds its table second, after MSD, but this
        /// array keeps the order of the list.
        /// </summary>
        [Browsable(true)]
        [WrkBrowseable(false)]
        [Category("Profile")]
        [Description("TVD profile")]
        public double[] TVDProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.TVD;
                }
                return array;
            }
        }

        /// <summary>
        /// With Count 0, every non-negative n returns RslvConstants.LdNA, so this getter can be
        /// called before profile is filled.
        /// </summary>
        public double get_TVDProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].TVD;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// MSD column; its DataSet table is the first one added in BuildDataSetTables.
        /// </summary>
        [Category("Profile")]
        [Browsable(true)]
        [WrkBrowseable(false)]
        [Description("MSD profile")]
        public double[] MSDProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.MSD;
                }
                return array;
            }
        }

        /// <summary>
        /// Reads the MSD of point n; an n of Count or more returns RslvConstants.LdNA instead of
        /// throwing.
        /// </summary>
        public double get_MSDProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].MSD;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Gradient column. Each entry is read into a local before its field is taken, which copies
        /// the whole entry if GradientProfileResult is a struct and the reference if it is a class;
        /// either way profile is not modified.
        /// </summary>
        [WrkBrowseable(false)]
        [Browsable(true)]
        [Description("Gradient profile")]
        [Category("Profile")]
        public double[] GradientProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.Gradient;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns profile[n].Gradient or RslvConstants.LdNA past the end; with two points, n = 1
        /// gives the second gradient and n = 2 gives LdNA.
        /// </summary>
        public double get_GradientProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].Gradient;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Holdup column; like every array property here, the result is detached from profile once
        /// returned.
        /// </summary>
        [Browsable(true)]
        [WrkBrowseable(false)]
        [Description("Holdup profile")]
        [Category("Profile")]
        public double[] HoldupProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.Holdup;
                }
                return array;
            }
        }

        /// <summary>
        /// Holdup getter with the same upper-bound fallback to RslvConstants.LdNA.
        /// </summary>
        public double get_HoldupProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].Holdup;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// HTC column in list order, one value per point.
        /// </summary>
        [WrkBrowseable(false)]
        [Browsable(true)]
        [Category("Profile")]
        [Description("HTC profile")]
        public double[] HTCProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.HTC;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns the HTC of point n, or RslvConstants.LdNA when n is at or past Count.
        /// </summary>
        public double get_HTCProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].HTC;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Static gradient column; StaticGradientProfileArray[i] and
        /// FrictionGradientProfileArray[i] come from the same point i.
        /// </summary>
        [Category("Profile")]
        [Browsable(true)]
        [Description("Static gradient profile")]
        [WrkBrowseable(false)]
        public double[] StaticGradientProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.StaticGradient;
                }
                return array;
            }
        }

        /// <summary>
        /// Reads StaticGradient of point n; with Count 6, n = 6 returns RslvConstants.LdNA.
        /// </summary>
        public double get_StaticGradientProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].StaticGradient;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Friction gradient column in list order.
        /// </summary>
        [Description("Friction gradient profile")]
        [WrkBrowseable(false)]
        [Browsable(true)]
        [Category("Profile")]
        public double[] FrictionGradientProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.FrictionGradient;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns FrictionGradient of point n, or RslvConstants.LdNA past the last point.
        /// </summary>
        public double get_FrictionGradientProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].FrictionGradient;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Gravity DP column, one entry per point of profile.
        /// </summary>
        [Category("Profile")]
        [WrkBrowseable(false)]
        [Browsable(true)]
        [Description("Gravity DP profile")]
        public double[] GravityDPProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.GravityDP;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns GravityDP of point n; for n &gt;= Count it returns RslvConstants.LdNA rather
        /// than a zero pressure drop.
        /// </summary>
        public double get_GravityDPProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].GravityDP;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Friction DP column, built fresh from profile on each read.
        /// </summary>
        [WrkBrowseable(false)]
        [Category("Profile")]
        [Browsable(true)]
        [Description("Friction DP profile")]
        public double[] FrictionDPProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.FrictionDP;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns FrictionDP of point n, or RslvConstants.LdNA for an index at or past Count.
        /// </summary>
        public double get_FrictionDPProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].FrictionDP;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Slip liquid velocity column; together with the gas and water slip arrays below it gives
        /// three values per point that share one index.
        /// </summary>
        [Category("Profile")]
        [WrkBrowseable(false)]
        [Browsable(true)]
        [Description("Slip Liquid Velocity profile")]
        public double[] SlipLiquidVelocityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.SlipLiquidVelocity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns SlipLiquidVelocity of point n, or RslvConstants.LdNA past the end.
        /// </summary>
        public double get_SlipLiquidVelocityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].SlipLiquidVelocity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Slip gas velocity column in list order.
        /// </summary>
        [WrkBrowseable(false)]
        [Browsable(true)]
        [Category("Profile")]
        [Description("Slip gas velocity profile")]
        public double[] SlipGasVelocityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.SlipGasVelocity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns SlipGasVelocity of point n; with an empty profile every non-negative n gives
        /// RslvConstants.LdNA.
        /// </summary>
        public double get_SlipGasVelocityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].SlipGasVelocity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Slip water velocity column in list order.
        /// </summary>
        [Description("Slip water velocity profile")]
        [Category("Profile")]
        [Browsable(true)]
        [WrkBrowseable(false)]
        public double[] SlipWaterVelocityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.SlipWaterVelocity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns SlipWaterVelocity of point n, or RslvConstants.LdNA when n is not below Count.
        /// </summary>
        public double get_SlipWaterVelocityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].SlipWaterVelocity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Superficial liquid velocity column; entries line up with the slip velocity arrays by
        /// point index.
        /// </summary>
        [Description("Superficial Liquid Velocity profile")]
        [Category("Profile")]
        [WrkBrowseable(false)]
        [Browsable(true)]
        public double[] SuperficialLiquidVelocityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.SuperficialLiquidVelocity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns SuperficialLiquidVelocity of point n, or RslvConstants.LdNA past the end.
        /// </summary>
        public double get_SuperficialLiquidVelocityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].SuperficialLiquidVelocity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Superficial gas velocity column in list order.
        /// </summary>
        [Category("Profile")]
        [Browsable(true)]
        [Description("Superficial gas velocity profile")]
        [WrkBrowseable(false)]
        public double[] SuperficialGasVelocityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.SuperficialGasVelocity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns SuperficialGasVelocity of point n; with Count 3, n = 2 is the last valid index
        /// and n = 3 gives RslvConstants.LdNA.
        /// </summary>
        public double get_SuperficialGasVelocityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].SuperficialGasVelocity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Superficial water velocity column in list order.
        /// </summary>
        [WrkBrowseable(false)]
        [Description("Superficial water velocity profile")]
        [Browsable(true)]
        [Category("Profile")]
        public double[] SuperficialWaterVelocityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.SuperficialWaterVelocity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns SuperficialWaterVelocity of point n, or RslvConstants.LdNA at or past Count.
        /// </summary>
        public double get_SuperficialWaterVelocityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].SuperficialWaterVelocity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Turner velocity column, one value per point.
        /// </summary>
        [Browsable(true)]
        [WrkBrowseable(false)]
        [Description("Turner velocity profile")]
        [Category("Profile")]
        public double[] TurnerVelocityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.TurnerVelocity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns TurnerVelocity of point n, or RslvConstants.LdNA for an index beyond the list.
        /// </summary>
        public double get_TurnerVelocityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].TurnerVelocity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Erosional velocity column in list order.
        /// </summary>
        [Category("Profile")]
        [Description("Erosional velocity profile")]
        [Browsable(true)]
        [WrkBrowseable(false)]
        public double[] ErosionalVelocityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.ErosionalVelocity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns ErosionalVelocity of point n, or RslvConstants.LdNA past the end.
        /// </summary>
        public double get_ErosionalVelocityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].ErosionalVelocity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// CFactor column; its DataSet table is added right after the erosional velocity table.
        /// </summary>
        [WrkBrowseable(false)]
        [Browsable(true)]
        [Category("Profile")]
        [Description("C Factor")]
        public double[] CFactorProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.CFactor;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns CFactor of point n, or RslvConstants.LdNA when n is at or past Count.
        /// </summary>
        public double get_CFactorProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].CFactor;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Oil density column; with the gas, water, liquid and mixture density arrays below it
        /// gives five density values per point.
        /// </summary>
        [WrkBrowseable(false)]
        [Description("Oil density profile")]
        [Browsable(true)]
        [Category("Profile")]
        public double[] OilDensityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.OilDensity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns OilDensity of point n, or RslvConstants.LdNA past the end.
        /// </summary>
        public double get_OilDensityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].OilDensity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Gas density column in list order.
        /// </summary>
        [WrkBrowseable(false)]
        [Browsable(true)]
        [Description("Gas density profile")]
        [Category("Profile")]
        public double[] GasDensityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.GasDensity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns GasDensity of point n, or RslvConstants.LdNA when n is not below Count.
        /// </summary>
        public double get_GasDensityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].GasDensity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Water density column in list order.
        /// </summary>
        [Category("Profile")]
        [Description("Water density profile")]
        [WrkBrowseable(false)]
        [Browsable(true)]
        public double[] WaterDensityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.WaterDensity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns WaterDensity of point n, or RslvConstants.LdNA past the last point.
        /// </summary>
        public double get_WaterDensityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].WaterDensity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Liquid density column, read directly from each point's LiquidDensity and not computed
        /// from the oil and water densities.
        /// </summary>
        [WrkBrowseable(false)]
        [Description("Liquid density profile")]
        [Category("Profile")]
        [Browsable(true)]
        public double[] LiquidDensityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.LiquidDensity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns LiquidDensity of point n, or RslvConstants.LdNA for an index at or past Count.
        /// </summary>
        public double get_LiquidDensityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].LiquidDensity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Mixture density column, copied per point like the other densities.
        /// </summary>
        [WrkBrowseable(false)]
        [Description("Mixture density profile")]
        [Browsable(true)]
        [Category("Profile")]
        public double[] MixtureDensityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.MixtureDensity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns MixtureDensity of point n, or RslvConstants.LdNA past the end.
        /// </summary>
        public double get_MixtureDensityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].MixtureDensity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Oil viscosity column; the four viscosity arrays share one index per point.
        /// </summary>
        [Category("Profile")]
        [Browsable(true)]
        [Description("Oil viscosity profile")]
        [WrkBrowseable(false)]
        public double[] OilViscosityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.OilViscosity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns OilViscosity of point n, or RslvConstants.LdNA when n is at or past Count.
        /// </summary>
        public double get_OilViscosityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].OilViscosity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Gas viscosity column in list order.
        /// </summary>
        [Category("Profile")]
        [Description("Gas viscosity profile")]
        [WrkBrowseable(false)]
        [Browsable(true)]
        public double[] GasViscosityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.GasViscosity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns GasViscosity of point n, or RslvConstants.LdNA past the end.
        /// </summary>
        public double get_GasViscosityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].GasViscosity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Water viscosity column in list order.
        /// </summary>
        [WrkBrowseable(false)]
        [Browsable(true)]
        [Description("Water viscosity profile")]
        [Category("Profile")]
        public double[] WaterViscosityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.WaterViscosity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns WaterViscosity of point n, or RslvConstants.LdNA for n &gt;= Count.
        /// </summary>
        public double get_WaterViscosityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].WaterViscosity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Liquid viscosity column, read from each point's own LiquidViscosity field.
        /// </summary>
        [Description("Liquid viscosity profile")]
        [WrkBrowseable(false)]
        [Category("Profile")]
        [Browsable(true)]
        public double[] LiquidViscosityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.LiquidViscosity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns LiquidViscosity of point n, or RslvConstants.LdNA past the last point.
        /// </summary>
        public double get_LiquidViscosityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].LiquidViscosity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Oil FVF column; in the DataSet its table comes after the gas and water FVF tables,
        /// although it comes first here.
        /// </summary>
        [Description("Oil FVF profile")]
        [Category("Profile")]
        [Browsable(true)]
        [WrkBrowseable(false)]
        public double[] OilFVFProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.OilFVF;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns OilFVF of point n, or RslvConstants.LdNA when n is at or past Count.
        /// </summary>
        public double get_OilFVFProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].OilFVF;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Gas FVF column in list order; its table is the first of the FVF group in the DataSet.
        /// </summary>
        [Category("Profile")]
        [WrkBrowseable(false)]
        [Browsable(true)]
        [Description("Gas FVF profile")]
        public double[] GasFVFProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.GasFVF;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns GasFVF of point n, or RslvConstants.LdNA past the end.
        /// </summary>
        public double get_GasFVFProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].GasFVF;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Water FVF column in list order.
        /// </summary>
        [Description("Water FVF profile")]
        [WrkBrowseable(false)]
        [Browsable(true)]
        [Category("Profile")]
        public double[] WaterFVFProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.WaterFVF;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns WaterFVF of point n, or RslvConstants.LdNA for an index beyond the list.
        /// </summary>
        public double get_WaterFVFProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].WaterFVF;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Oil enthalpy column; like the FVF group, its DataSet table follows the gas and water
        /// enthalpy tables.
        /// </summary>
        [Browsable(true)]
        [Category("Profile")]
        [Description("Oil enthalpy profile")]
        [WrkBrowseable(false)]
        public double[] OilEnthalpyProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.OilEnthalpy;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns OilEnthalpy of point n, or RslvConstants.LdNA when n is not below Count.
        /// </summary>
        public double get_OilEnthalpyProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].OilEnthalpy;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Gas enthalpy column in list order.
        /// </summary>
        [Browsable(true)]
        [WrkBrowseable(false)]
        [Description("Gas enthalpy profile")]
        [Category("Profile")]
        public double[] GasEnthalpyProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.GasEnthalpy;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns GasEnthalpy of point n, or RslvConstants.LdNA past the end.
        /// </summary>
        public double get_GasEnthalpyProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].GasEnthalpy;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Water enthalpy column in list order.
        /// </summary>
        [WrkBrowseable(false)]
        [Description("Water enthalpy profile")]
        [Category("Profile")]
        [Browsable(true)]
        public double[] WaterEnthalpyProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.WaterEnthalpy;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns WaterEnthalpy of point n, or RslvConstants.LdNA at or past Count.
        /// </summary>
        public double get_WaterEnthalpyProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].WaterEnthalpy;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Oil conductivity column; its table is added after gas and water conductivity in the
        /// DataSet.
        /// </summary>
        [Description("Oil conductivity profile")]
        [WrkBrowseable(false)]
        [Browsable(true)]
        [Category("Profile")]
        public double[] OilConductivityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.OilConductivity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns OilConductivity of point n, or RslvConstants.LdNA past the last point.
        /// </summary>
        public double get_OilConductivityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].OilConductivity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Gas conductivity column in list order.
        /// </summary>
        [WrkBrowseable(false)]
        [Description("Gas conductivity profile")]
        [Browsable(true)]
        [Category("Profile")]
        public double[] GasConductivityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.GasConductivity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns GasConductivity of point n, or RslvConstants.LdNA for n &gt;= Count.
        /// </summary>
        public double get_GasConductivityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].GasConductivity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Water conductivity column in list order.
        /// </summary>
        [Browsable(true)]
        [WrkBrowseable(false)]
        [Category("Profile")]
        [Description("Water conductivity profile")]
        public double[] WaterConductivityProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.WaterConductivity;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns WaterConductivity of point n, or RslvConstants.LdNA past the end.
        /// </summary>
        public double get_WaterConductivityProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].WaterConductivity;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Oil specific heat column; its table is added after gas and water specific heat in the
        /// DataSet.
        /// </summary>
        [Category("Profile")]
        [Description("Oil specific heat profile")]
        [Browsable(true)]
        [WrkBrowseable(false)]
        public double[] OilSpecHeatProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.OilSpecHeat;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns OilSpecHeat of point n, or RslvConstants.LdNA when n is at or past Count.
        /// </summary>
        public double get_OilSpecHeatProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].OilSpecHeat;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Gas specific heat column in list order.
        /// </summary>
        [Description("Gas specific heat profile")]
        [Browsable(true)]
        [Category("Profile")]
        [WrkBrowseable(false)]
        public double[] GasSpecHeatProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.GasSpecHeat;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns GasSpecHeat of point n, or RslvConstants.LdNA past the end.
        /// </summary>
        public double get_GasSpecHeatProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].GasSpecHeat;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Water specific heat column in list order.
        /// </summary>
        [Description("Water specific heat profile")]
        [Browsable(true)]
        [Category("Profile")]
        [WrkBrowseable(false)]
        public double[] WaterSpecHeatProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.WaterSpecHeat;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns WaterSpecHeat of point n, or RslvConstants.LdNA for an index beyond the list.
        /// </summary>
        public double get_WaterSpecHeatProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].WaterSpecHeat;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Total mass flow column, read from each point's TotalMassFlow field and not summed from
        /// the phase flows; its DataSet table is added last, after oil, gas and water mass flow.
        /// </summary>
        [Category("Profile")]
        [Description("Total mass flow profile")]
        [Browsable(true)]
        [WrkBrowseable(false)]
        public double[] TotalMassFlowProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.TotalMassFlow;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns TotalMassFlow of point n, or RslvConstants.LdNA past the end.
        /// </summary>
        public double get_TotalMassFlowProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].TotalMassFlow;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Oil mass flow column in list order.
        /// </summary>
        [Description("Oil mass flow profile")]
        [Category("Profile")]
        [Browsable(true)]
        [WrkBrowseable(false)]
        public double[] OilMassFlowProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.OilMassFlow;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns OilMassFlow of point n, or RslvConstants.LdNA when n is not below Count.
        /// </summary>
        public double get_OilMassFlowProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].OilMassFlow;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Gas mass flow column in list order.
        /// </summary>
        [WrkBrowseable(false)]
        [Category("Profile")]
        [Browsable(true)]
        [Description("Gas mass flow profile")]
        public double[] GasMassFlowProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.GasMassFlow;
                }
                return array;
            }
        }

        /// <summary>
        /// Returns GasMassFlow of point n, or RslvConstants.LdNA past the last point.
        /// </summary>
        public double get_GasMassFlowProfile(int n)
        {
            double result;
            if (n < profile.Count)
            {
                result = profile[n].GasMassFlow;
            }
            else
            {
                result = RslvConstants.LdNA;
            }
            return result;
        }

        /// <summary>
        /// Water mass flow column; single values come from the indexer below, since there is no
        /// get_WaterMassFlowProfile method.
        /// </summary>
        [Browsable(true)]
        [Description("Water mass flow profile")]
        [WrkBrowseable(false)]
        [Category("Profile")]
        public double[] WaterMassFlowProfileArray
        {
            get
            {
                double[] array = new double[profile.Count];
                for (int i = 0; i < profile.Count; i++)
                {
                    GradientProfileResult gradientProfileResult = profile[i];
                    array[i] = gradientProfileResult.WaterMassFlow;
                }
                return array;
            }
        }

        /// <summary>
        /// IndexerName makes the emitted property name WaterMassFlowProfile instead of the default
        /// Item, so outside C# the indexer appears under that name; in C# it is read as output[n].
        /// </summary>
        [WrkUnit(15548)]
        [IndexerName("WaterMassFlowProfile")]
        public double this[int n]
        {
            get
            {
                    double result;
                // Same bounds rule as the double getters: an n at or past Count gives
                // RslvConstants.LdNA, and a negative n throws from List<T>.
                if (n < profile.Count)
                {
                    result = profile[n].WaterMassFlow;
                }
                else
                {
                    result = RslvConstants.LdNA;
                }
                return result;
            }
        }

        /// <summary>
        /// A true argument, passed by Dispose(), goes through DisposeManaged, which then calls
        /// ReleaseUnmanaged; a false argument calls ReleaseUnmanaged directly, so each call reaches
        /// ReleaseUnmanaged exactly once.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DisposeManaged();
            }
            else
            {
                ReleaseUnmanaged();
            }
        }

        /// <summary>
        /// Takes the true path and then calls GC.SuppressFinalize, telling the runtime not to
        /// finalize this object. Because this method is sealed, a derived class changes disposal
        /// through Dispose(bool).
        /// </summary>
        public sealed override void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Rebuilds the tables of dataSet from the current profile in three phases: it creates one
        /// table per result column, fills all tables in one pass over the points, then adds them to
        /// dataSet in display order. A new column needs a line in each phase.
        /// </summary>
        internal void BuildDataSetTables()
        {
            // Cleared first so that tables from an earlier call do not remain next to the new set.
            dataSet.ClearTables();
            // Each table takes a title from ResourceStrings, a numeric argument and dataSet. Only
            // the pressure, temperature, TVD, MSD, gradient and holdup tables pass a nonzero
            // number; the other forty-one pass 0, for 47 tables in all.
            DataSetTable pressureTable = new DataSetTable(ResourceStrings.GetString(19815), 15520, string.Empty, dataSet);
            DataSetTable temperatureTable = new DataSetTable(ResourceStrings.GetString(19619), 15521, string.Empty, dataSet);
            DataSetTable regimeTable = new DataSetTable(ResourceStrings.GetString(17902), 0, string.Empty, dataSet);
            DataSetTable tvdTable = new DataSetTable(ResourceStrings.GetString(17895), 15528, string.Empty, dataSet);
            DataSetTable msdTable = new DataSetTable(ResourceStrings.GetString(17891), 15529, string.Empty, dataSet);
            DataSetTable gradientTable = new DataSetTable(ResourceStrings.GetString(17887), 15530, string.Empty, dataSet);
            DataSetTable holdupTable = new DataSetTable(ResourceStrings.GetString(17878), 15539, string.Empty, dataSet);
            DataSetTable hydrateTable = new DataSetTable(ResourceStrings.GetString(17871), 0, string.Empty, dataSet);
            DataSetTable htcTable = new DataSetTable(ResourceStrings.GetString(17858), 0, string.Empty, dataSet);
            DataSetTable staticGradientTable = new DataSetTable(ResourceStrings.GetString(17470), 0, string.Empty, dataSet);
            DataSetTable frictionGradientTable = new DataSetTable(ResourceStrings.GetString(17454), 0, string.Empty, dataSet);
            DataSetTable gravityDPTable = new DataSetTable(ResourceStrings.GetString(17432), 0, string.Empty, dataSet);
            DataSetTable frictionDPTable = new DataSetTable(ResourceStrings.GetString(17421), 0, string.Empty, dataSet);
            DataSetTable slipLiquidVelocityTable = new DataSetTable(ResourceStrings.GetString(17409), 0, string.Empty, dataSet);
            DataSetTable slipGasVelocityTable = new DataSetTable(ResourceStrings.GetString(17516), 0, string.Empty, dataSet);
            DataSetTable slipWaterVelocityTable = new DataSetTable(ResourceStrings.GetString(17502), 0, string.Empty, dataSet);
            DataSetTable superficialLiquidVelocityTable = new DataSetTable(ResourceStrings.GetString(19158), 0, string.Empty, dataSet);
            DataSetTable superficialGasVelocityTable = new DataSetTable(ResourceStrings.GetString(19770), 0, string.Empty, dataSet);
            DataSetTable superficialWaterVelocityTable = new DataSetTable(ResourceStrings.GetString(17482), 0, string.Empty, dataSet);
            DataSetTable turnerVelocityTable = new DataSetTable(ResourceStrings.GetString(17583), 0, string.Empty, dataSet);
            DataSetTable erosionalVelocityTable = new DataSetTable(ResourceStrings.GetString(17567), 0, string.Empty, dataSet);
            DataSetTable cFactorTable = new DataSetTable(ResourceStrings.GetString(17544), 0, string.Empty, dataSet);
            DataSetTable oilDensityTable = new DataSetTable(ResourceStrings.GetString(17539), 0, string.Empty, dataSet);
            DataSetTable gasDensityTable = new DataSetTable(ResourceStrings.GetString(16833), 0, string.Empty, dataSet);
            DataSetTable waterDensityTable = new DataSetTable(ResourceStrings.GetString(17655), 0, string.Empty, dataSet);
            DataSetTable liquidDensityTable = new DataSetTable(ResourceStrings.GetString(17637), 0, string.Empty, dataSet);
            DataSetTable mixtureDensityTable = new DataSetTable(ResourceStrings.GetString(17626), 0, string.Empty, dataSet);
            DataSetTable oilViscosityTable = new DataSetTable(ResourceStrings.GetString(17610), 0, string.Empty, dataSet);
            DataSetTable gasViscosityTable = new DataSetTable(ResourceStrings.GetString(19825), 0, string.Empty, dataSet);
            DataSetTable waterViscosityTable = new DataSetTable(ResourceStrings.GetString(18232), 0, string.Empty, dataSet);
            DataSetTable liquidViscosityTable = new DataSetTable(ResourceStrings.GetString(19718), 0, string.Empty, dataSet);
            DataSetTable oilFVFTable = new DataSetTable(ResourceStrings.GetString(18216), 0, string.Empty, dataSet);
            DataSetTable gasFVFTable = new DataSetTable(ResourceStrings.GetString(18208), 0, string.Empty, dataSet);
            DataSetTable waterFVFTable = new DataSetTable(ResourceStrings.GetString(18200), 0, string.Empty, dataSet);
            DataSetTable oilEnthalpyTable = new DataSetTable(ResourceStrings.GetString(18194), 0, string.Empty, dataSet);
            DataSetTable gasEnthalpyTable = new DataSetTable(ResourceStrings.GetString(18177), 0, string.Empty, dataSet);
            DataSetTable waterEnthalpyTable = new DataSetTable(ResourceStrings.GetString(18292), 0, string.Empty, dataSet);
            DataSetTable oilConductivityTable = new DataSetTable(ResourceStrings.GetString(18277), 0, string.Empty, dataSet);
            DataSetTable gasConductivityTable = new DataSetTable(ResourceStrings.GetString(18260), 0, string.Empty, dataSet);
            DataSetTable waterConductivityTable = new DataSetTable(ResourceStrings.GetString(18247), 0, string.Empty, dataSet);
            DataSetTable oilSpecHeatTable = new DataSetTable(ResourceStrings.GetString(18352), 0, string.Empty, dataSet);
            DataSetTable gasSpecHeatTable = new DataSetTable(ResourceStrings.GetString(18338), 0, string.Empty, dataSet);
            DataSetTable waterSpecHeatTable = new DataSetTable(ResourceStrings.GetString(18316), 0, string.Empty, dataSet);
            DataSetTable oilMassFlowTable = new DataSetTable(ResourceStrings.GetString(18424), 0, string.Empty, dataSet);
            DataSetTable gasMassFlowTable = new DataSetTable(ResourceStrings.GetString(18405), 0, string.Empty, dataSet);
            DataSetTable waterMassFlowTable = new DataSetTable(ResourceStrings.GetString(18390), 0, string.Empty, dataSet);
            DataSetTable totalMassFlowTable = new DataSetTable(ResourceStrings.GetString(17981), 0, string.Empty, dataSet);
            // One pass over profile fills all 47 tables, so each table ends with exactly
            // ProfileCount values and index j is the same point in every table; with 10 points the
            // loop appends 470 values.
            for (int j = 0; j < profile.Count; j++)
            {
                GradientProfileResult gradientProfileResult = profile[j];
                pressureTable.data.Add(gradientProfileResult.Pressure);
                temperatureTable.data.Add(gradientProfileResult.Temperature);
                // Regime and Hydrate are integers in each result and are cast to double before
                // being added, so a regime of 3 is stored as 3.0.
                regimeTable.data.Add((double)gradientProfileResult.Regime);
                tvdTable.data.Add(gradientProfileResult.TVD);
                msdTable.data.Add(gradientProfileResult.MSD);
                gradientTable.data.Add(gradientProfileResult.Gradient);
                holdupTable.data.Add(gradientProfileResult.Holdup);
                hydrateTable.data.Add((double)gradientProfileResult.Hydrate);
                htcTable.data.Add(gradientProfileResult.HTC);
                staticGradientTable.data.Add(gradientProfileResult.StaticGradient);
                frictionGradientTable.data.Add(gradientProfileResult.FrictionGradient);
                gravityDPTable.data.Add(gradientProfileResult.GravityDP);
                frictionDPTable.data.Add(gradientProfileResult.FrictionDP);
                slipLiquidVelocityTable.data.Add(gradientProfileResult.SlipLiquidVelocity);
                slipGasVelocityTable.data.Add(gradientProfileResult.SlipGasVelocity);
                slipWaterVelocityTable.data.Add(gradientProfileResult.SlipWaterVelocity);
                superficialLiquidVelocityTable.data.Add(gradientProfileResult.SuperficialLiquidVelocity);
                superficialGasVelocityTable.data.Add(gradientProfileResult.SuperficialGasVelocity);
                superficialWaterVelocityTable.data.Add(gradientProfileResult.SuperficialWaterVelocity);
                turnerVelocityTable.data.Add(gradientProfileResult.TurnerVelocity);
                erosionalVelocityTable.data.Add(gradientProfileResult.ErosionalVelocity);
                cFactorTable.data.Add(gradientProfileResult.CFactor);
                oilDensityTable.data.Add(gradientProfileResult.OilDensity);
                gasDensityTable.data.Add(gradientProfileResult.GasDensity);
                waterDensityTable.data.Add(gradientProfileResult.WaterDensity);
                liquidDensityTable.data.Add(gradientProfileResult.LiquidDensity);
                mixtureDensityTable.data.Add(gradientProfileResult.MixtureDensity);
                oilViscosityTable.data.Add(gradientProfileResult.OilViscosity);
                gasViscosityTable.data.Add(gradientProfileResult.GasViscosity);
                waterViscosityTable.data.Add(gradientProfileResult.WaterViscosity);
                liquidViscosityTable.data.Add(gradientProfileResult.LiquidViscosity);
                oilFVFTable.data.Add(gradientProfileResult.OilFVF);
                gasFVFTable.data.Add(gradientProfileResult.GasFVF);
                waterFVFTable.data.Add(gradientProfileResult.WaterFVF);
                oilEnthalpyTable.data.Add(gradientProfileResult.OilEnthalpy);
                gasEnthalpyTable.data.Add(gradientProfileResult.GasEnthalpy);
                waterEnthalpyTable.data.Add(gradientProfileResult.WaterEnthalpy);
                oilConductivityTable.data.Add(gradientProfileResult.OilConductivity);
                gasConductivityTable.data.Add(gradientProfileResult.GasConductivity);
                waterConductivityTable.data.Add(gradientProfileResult.WaterConductivity);
                oilSpecHeatTable.data.Add(gradientProfileResult.OilSpecHeat);
                gasSpecHeatTable.data.Add(gradientProfileResult.GasSpecHeat);
                waterSpecHeatTable.data.Add(gradientProfileResult.WaterSpecHeat);
                oilMassFlowTable.data.Add(gradientProfileResult.OilMassFlow);
                gasMassFlowTable.data.Add(gradientProfileResult.GasMassFlow);
                waterMassFlowTable.data.Add(gradientProfileResult.WaterMassFlow);
                totalMassFlowTable.data.Add(gradientProfileResult.TotalMassFlow);
            }
            // These AddTable calls, not the creation order above, set the sequence of tables: MSD
            // and TVD come first, then pressure and temperature. From the FVF group through
            // specific heat the phases run gas, water, oil, while densities, viscosities and mass
            // flows run oil, gas, water.
            dataSet.AddTable(msdTable);
            dataSet.AddTable(tvdTable);
            dataSet.AddTable(pressureTable);
            dataSet.AddTable(temperatureTable);
            dataSet.AddTable(gradientTable);
            dataSet.AddTable(holdupTable);
            dataSet.AddTable(regimeTable);
            dataSet.AddTable(hydrateTable);
            dataSet.AddTable(htcTable);
            dataSet.AddTable(staticGradientTable);
            dataSet.AddTable(frictionGradientTable);
            dataSet.AddTable(gravityDPTable);
            dataSet.AddTable(frictionDPTable);
            dataSet.AddTable(slipLiquidVelocityTable);
            dataSet.AddTable(slipGasVelocityTable);
            dataSet.AddTable(slipWaterVelocityTable);
            dataSet.AddTable(superficialLiquidVelocityTable);
            dataSet.AddTable(superficialGasVelocityTable);
            dataSet.AddTable(superficialWaterVelocityTable);
            dataSet.AddTable(turnerVelocityTable);
            dataSet.AddTable(erosionalVelocityTable);
            dataSet.AddTable(cFactorTable);
            dataSet.AddTable(oilDensityTable);
            dataSet.AddTable(gasDensityTable);
            dataSet.AddTable(waterDensityTable);
            dataSet.AddTable(liquidDensityTable);
            dataSet.AddTable(mixtureDensityTable);
            dataSet.AddTable(oilViscosityTable);
            dataSet.AddTable(gasViscosityTable);
            dataSet.AddTable(waterViscosityTable);
            dataSet.AddTable(liquidViscosityTable);
            dataSet.AddTable(gasFVFTable);
            dataSet.AddTable(waterFVFTable);
            dataSet.AddTable(oilFVFTable);
            dataSet.AddTable(gasEnthalpyTable);
            dataSet.AddTable(waterEnthalpyTable);
            dataSet.AddTable(oilEnthalpyTable);
            dataSet.AddTable(gasConductivityTable);
            dataSet.AddTable(waterConductivityTable);
            dataSet.AddTable(oilConductivityTable);
            dataSet.AddTable(gasSpecHeatTable);
            dataSet.AddTable(waterSpecHeatTable);
            dataSet.AddTable(oilSpecHeatTable);
            dataSet.AddTable(oilMassFlowTable);
            dataSet.AddTable(gasMassFlowTable);
            dataSet.AddTable(waterMassFlowTable);
            dataSet.AddTable(totalMassFlowTable);
        }

        /// <summary>
        /// Stores the native pointer, creates an empty DataSet titled from ResourceStrings with the
        /// MicroServer launch context and the BasicData preset, and starts with an empty profile.
        /// Until entries are added, every array is empty and every getter returns 0 or
        /// RslvConstants.LdNA for a non-negative index.
        /// </summary>
        public unsafe GradientOutput(CalculatorHandle* pGrd)
        {
            calculatorHandle = pGrd;
            dataSet = new DataSet(DataSetLaunchContext.MicroServer, DataSetPreset.BasicData, ResourceStrings.GetString(17960));
            profile = new List<GradientProfileResult>();
        }

        /// <summary>
        /// The managed cleanup consists of the unmanaged release, so both Dispose(bool) branches
        /// end in the same code.
        /// </summary>
        private void DisposeManaged()
        {
            ReleaseUnmanaged();
        }

        private void ReleaseUnmanaged()
        {
        }

        /// <summary>
        /// Answers one open-server request for this object. If the request carries this object's
        /// label, it passes Pout, Tout, Pmax, Cmax, Vmax, DPGrav, DPFric and DPAcc to osData.ds one
        /// at a time, each with its own resource title and a variable id under ContextId. It
        /// returns 0 when the request is for another object or every ds call returned 0, and
        /// otherwise the first nonzero status.
        /// </summary>
        public override int DataServer(RslvOpenServerData osData)
        {
            // IsName compares the request with GetDataServerLabel(); a null result means the
            // request is for another object, so 0 is returned without reading or writing any
            // value.
            RslvOpenServerData.subStringData subStringData = osData.IsName(GetDataServerLabel(), true);
            if (subStringData == null)
            {
                return 0;
            }
            // Each value is copied into a local because ds takes it by reference, and the local
            // is assigned back to the property after its call, so a written value is kept.
            double pout = Pout;
            int status = osData.ds(ResourceStrings.GetString(19815), ref pout, new RslvOpenServerVarID(ContextId, 15520));
            Pout = pout;
            // Each later call runs only while status is still 0, so the first nonzero status ends
            // the chain: if the Cmax call returns 2, Vmax, DPGrav, DPFric and DPAcc are not passed
            // and the method returns 2.
            if (status == 0)
            {
                double tout = Tout;
                status = osData.ds(ResourceStrings.GetString(19619), ref tout, new RslvOpenServerVarID(ContextId, 15521));
                Tout = tout;
                if (status == 0)
                {
                    double pmax = Pmax;
                    status = osData.ds(ResourceStrings.GetString(17947), ref pmax, new RslvOpenServerVarID(ContextId, 15522));
                    Pmax = pmax;
                    if (status == 0)
                    {
                        double cmax = Cmax;
                        status = osData.ds(ResourceStrings.GetString(17942), ref cmax, new RslvOpenServerVarID(ContextId, 15523));
                        Cmax = cmax;
                        if (status == 0)
                        {
                            double vmax = Vmax;
                            status = osData.ds(ResourceStrings.GetString(17933), ref vmax, new RslvOpenServerVarID(ContextId, 15524));
                            Vmax = vmax;
                            if (status == 0)
                            {
                                double dpGrav = DPGrav;
                                status = osData.ds(ResourceStrings.GetString(17928), ref dpGrav, new RslvOpenServerVarID(ContextId, 15525));
                                DPGrav = dpGrav;
                                if (status == 0)
                                {
                                    double dpFric = DPFric;
                                    status = osData.ds(ResourceStrings.GetString(17921), ref dpFric, new RslvOpenServerVarID(ContextId, 15526));
                                    DPFric = dpFric;
                                    if (status == 0)
                                    {
                                        double dpAcc = DPAcc;
                                        status = osData.ds(ResourceStrings.GetString(18046), ref dpAcc, new RslvOpenServerVarID(ContextId, 15527));
                                        DPAcc = dpAcc;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // The label is appended only for a write request with a positive status; a status of
            // 0, a negative status or any other function type skips the append.
            if (status > 0 && osData.FunctionType == RslvFuncType.Write)
            {
                osData.AppendString(GetDataServerLabel());
            }
            return status;
        }

        /// <summary>
        /// DataServer uses this label both to recognise requests and to tag written output, so a
        /// different resource id changes which requests this object answers.
        /// </summary>
        public override string GetDataServerLabel()
        {
            return ResourceStrings.GetString(18036);
        }

        /// <summary>
        /// Writes a fixed 68-byte record: the 4-byte StreamVersion, then eight 8-byte doubles in
        /// the order Pout, Tout, Pmax, Cmax, Vmax, DPGrav, DPFric, DPAcc. BitConverter uses the
        /// machine's byte order, so a reader must read with the same order. The profile list is not
        /// written.
        /// </summary>
        public int GetStream(WrkByteStreamer str)
        {
            try
            {
                // The version goes first so a reader can check it before reading the doubles.
                str.Write(BitConverter.GetBytes(StreamVersion));
                str.Write(BitConverter.GetBytes(Pout));
                str.Write(BitConverter.GetBytes(Tout));
                str.Write(BitConverter.GetBytes(Pmax));
                str.Write(BitConverter.GetBytes(Cmax));
                str.Write(BitConverter.GetBytes(Vmax));
                str.Write(BitConverter.GetBytes(DPGrav));
                str.Write(BitConverter.GetBytes(DPFric));
                str.Write(BitConverter.GetBytes(DPAcc));
                // The success path returns 0, which the caller can tell apart from the 1 returned
                // by the catch.
                return 0;
            }
            catch (Exception)
            {
                // Any exception from a write becomes status 1 instead of propagating; writes that
                // finished before the failure are not undone here.
                return 1;
            }
        }
    }
}
