/*
 * Computes the leakage mass flow through the annular gap of a balance piston or impeller shroud,
 * the friction losses that go with it, and a tab-formatted report of both. CalcLeakage first hands
 * the gap inlet pressure and temperature to the base class. It then picks one of three iterative
 * solvers from LeakageCalculation: multiphase, pure gas or single-phase liquid. Each solver loops
 * on the friction coefficient lambda until it settles, then writes its results into the private
 * result fields and into the base-class leakage, viscosity and density properties. The piston
 * friction-loss calculation uses those averaged viscosity and density values. MkText only reads
 * this stored state, so it reflects the most recent CalcLeakage call.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZennoRen.NLib.Common;
using ZennoRen.PCF.Common;
using System.Diagnostics;

namespace ZennoRen.MPP.MPPCalc
{
    /// <summary>
    /// Keeps the results of the last successful solver run so the read-only interface properties
    /// and MkText can report them. The device type given here only decides which report sections
    /// are written; the calculation method itself comes from the base-class LeakageCalculation.
    /// </summary>
    class MPPLeakCalculator : MPPLeakCalculatorBase, IMPPLeakCalculator
    {
        /// <summary>
        /// Set once in the constructor and never changed; MkText uses it to choose piston or shroud
        /// wording and which friction losses to list.
        /// </summary>
        PcfLeakageDeviceType m_LeakageDeviceType;

        /// <summary>
        /// Friction coefficient lambda from the final pass of the solver that last succeeded. The
        /// zero-leakage early return for a negative gap pressure difference touches neither this
        /// field nor the following result fields, so they then keep earlier values or their default
        /// 0.
        /// </summary>
        double m_Lambda;
        /// <summary>
        /// Mean axial gap velocity. The multiphase solver takes mass flow over pi·D·s times
        /// density, the gas solver averages the inlet and outlet velocities, and the liquid solver
        /// solves it directly from the pressure drop.
        /// </summary>
        double m_AxialVelocityAverage;
        /// <summary>
        /// Axial Reynolds number built on twice the radial clearance, 2·s·c/ν.
        /// </summary>
        double m_Re;
        /// <summary>
        /// Base friction coefficient A2 / (log10(A + A1/Re))². The liquid solver updates it only on
        /// turbulent passes, so it stays 0 there when every pass has Re ≤ 2000.
        /// </summary>
        double m_Lambda0;
        /// <summary>
        /// Rotation factor (1 + A3·(Re_rot/Re)²)^0.375 that multiplies lambda0; in the liquid
        /// solver it follows the same laminar rule as m_Lambda0.
        /// </summary>
        double m_Lambda_Lambda0;
        /// <summary>
        /// Overall loss coefficient of the final pass: SumZetaK plus the gap friction term
        /// 0.5·λ·L/s.
        /// </summary>
        double m_ZetaEK;

        // Debug
        int m_IterationCount;
        List<double> m_IterationMassFlows = new List<double>();

        /// <summary>
        /// Pump speed and inlet operating data go to the base class; only the device type is kept
        /// here.
        /// </summary>
        public MPPLeakCalculator(PcfLeakageCalculation leakCalculation, double pumpSpeed, MPPOpData pumpInletOpData, PcfLeakageDeviceType leakageDeviceType)
            : base(leakCalculation, pumpSpeed, pumpInletOpData)
        {
            m_LeakageDeviceType = leakageDeviceType;
        }

        #region Interface IMPPLeakCalculator
        
        public PcfLeakageDeviceType LeakageDeviceType
        {
            get { return m_LeakageDeviceType; }
        }

        /// <summary>
        /// These properties return the fields as the last successful solver run left them, so they
        /// describe a result only after CalcLeakage has returned true.
        /// </summary>
        public double Lambda { get { return m_Lambda; } }
        public double AxialVelocityAverage { get { return m_AxialVelocityAverage; } }
        public double Re { get { return m_Re; } }
        public double Lambda0 { get { return m_Lambda0; } }
        public double Lambda_Lambda0 { get { return m_Lambda_Lambda0; } }
        public double ZetaEK { get { return m_ZetaEK; } }

        /// <summary>
        /// Returns false, with a message in errInfo when one is given, for an unsupported method or
        /// any solver or friction-loss failure. Friction losses are computed only after a solver
        /// succeeded.
        /// </summary>
        public bool CalcLeakage(PcfBalancePiston balPist, double pressGapInlet, double tempAbsGapInlet, int iterationCount, ErrorInfo errInfo)
        {
            m_IterationCount = iterationCount;
            try
            {
                bool rc;
                // InitCalcData receives the gap inlet pressure and absolute temperature and runs
                // before the dispatch, because every solver reads base-class gap values such as
                // PressDiffGap, PressGapInlet and the fluid densities.
                InitCalcData(pressGapInlet, tempAbsGapInlet);
                // Both multiphase variants share one solver; the boolean selects the
                // incompressible mass-flow formula instead of the compressible one.
                if (this.LeakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002)
                {
                    rc = pCalcLeakage_MultiPhase_7_010_002(false, balPist, errInfo);
                    if (!rc) return false;
                }
                else if (this.LeakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002_incompressible)
                {
                    rc = pCalcLeakage_MultiPhase_7_010_002(true, balPist, errInfo);
                    if (!rc) return false;
                }
                else if (this.LeakageCalculation == PcfLeakageCalculation.PureGas_Leakage_7_010_003)
                {
                    rc = pCalcLeakage_PureGas_7_010_003(balPist, errInfo);
                    if (!rc) return false;
                }
                else if (this.LeakageCalculation == PcfLeakageCalculation.SinglePhase_Leakage_1_010_002)
                {
                    rc = pCalcLeakage_SinglePhase_1_010_002_Piston(balPist, errInfo);
                    if (!rc) return false;
                }
                else
                {
                    // Any other enum value fails here, before any friction loss is computed.
                    if (errInfo != null)
                    {
                        errInfo.AddError("Method LeakageCalculation = {0} not supported.", this.LeakageCalculation);
                    }
                    return false;
                }

                double lossHub, lossCyl;
                // Must follow the solver, because it uses the KinViscosityAverage and
                // DensityAverage the solver just set. The negative-pressure-difference shortcut
                // also sets them, so friction losses are computed for zero leakage as well.
                if (!balPist.CalcFrictionLosses_1_007_011(this.PistonSpeed, this.KinViscosityAverage, this.DensityAverage, out lossHub, out lossCyl, errInfo))
                {
                    return false;
                }
                // Rounded to one decimal with midpoints away from zero: 12.25 becomes 12.3 and
                // -12.25 becomes -12.3.
                this.FrictionLossPistonCylinder = Math.Round(lossCyl, 1, MidpointRounding.AwayFromZero);
                this.FrictionLossPistonHub = Math.Round(lossHub, 1, MidpointRounding.AwayFromZero);
                return true;
            }
            catch (Exception ex)
            {
                // The exception propagates when there is no errInfo to collect it or when the
                // system runs in Monitoring mode; otherwise it is recorded and the call returns
                // false.
                if (errInfo == null || MPPSystem.SoftwareOperationMode == MPPSoftwareOperationMode.Monitoring)
                {
                    throw;
                }
                errInfo.AddException(ex);
                return false;
            }
        }

        #endregion

        /// <summary>
        /// Iterates lambda for two-phase flow using the multiphase density, viscosity and cp. Each
        /// pass turns the current lambda into a loss coefficient, then a mass flow, then an axial
        /// velocity and Reynolds number, and from those a new lambda. It stops when lambda changes
        /// by at most 0.1 % relative or after 50 passes.
        /// </summary>
        bool pCalcLeakage_MultiPhase_7_010_002(bool incompressibleFlow, PcfBalancePiston balPist, ErrorInfo errInfo)
        {
            // Serves as pi throughout; the gap flow area is always taken as pi·D·s, circumference
            // times radial clearance.
            double stepWidth = 3.141592653589793;     // pi
            // A negative pressure difference gives zero leakage without iterating. The averages
            // the friction-loss step needs are still set, and the lambda results are left as they
            // were.
            if (PressDiffGap < 0)
            {
                LeakageMassFlowMultiPhase = 0;
                KinViscosityAverage = KinViscosityMultiPhaseAverage;
                DensityAverage = DensityMultiPhaseAverage;
                return true;
            }
            // Isentropic exponent from the ideal-gas relation cp/cv with cv = cp − R; for cp =
            // 1005 and R = 287 it is 1005/718 ≈ 1.40.
            double exponent = CpMultiPhase / (CpMultiPhase - GasConstR);
            // Maximum outflow function. For κ = 1.4 it is (2/2.4)^2.5 · sqrt(2.8/2.4) ≈ 0.634 ·
            // 1.080 ≈ 0.685, and it bounds the choked mass flow below.
            double massFlowTermSonSub = Math.Pow(2 / (exponent + 1), 1 / (exponent - 1)) * Math.Sqrt(2 * exponent / (exponent + 1));
            double kinVisc = this.KinViscosityMultiPhaseAverage;
            // Circumferential surface speed D·π·n/60; the division by 60 turns a per-minute speed
            // into a per-second one.
            double pistonSurfSpeed = balPist.PistonDiameter * stepWidth * this.PistonSpeed / 60.0;
            // Rotational Reynolds number on the same 2·s length as the axial one; its ratio to the
            // axial Reynolds number drives the rotation factor.
            double relSpeedData = 2 * balPist.RadialClearance * pistonSurfSpeed / kinVisc;

            // When A is not given it defaults to 0.135·k/s; k = 2 µm and s = 0.2 mm give 0.00135.
            // The value is written into the piston object passed in by the caller, and because the
            // Given flag stays false it is recomputed on every call.
            if (!balPist.FrictCoeffConstAGiven)
            {
                balPist.FrictCoeffConstA = 0.135 * balPist.SurfaceRoughness / balPist.RadialClearance;
            }
            // A1 to A3 get fixed defaults unless given, replacing whatever the piston object held.
            if (!balPist.FrictCoeffConstA1_3Given)
            {
                balPist.FrictCoeffConstA1 = 6.5;
                balPist.FrictCoeffConstA2 = 0.25;
                balPist.FrictCoeffConstA3 = 0.18;
            }

            double massFlowFlat = 0.0;
            double massFlowPiston = 0.0;
            double velocityAx = 0.0;
            double reynoldsNoFrictionCoeff = 0.0;
            double frictionCoeff0 = 0.0;
            double frictionCoeff02 = 0.0;
            double zetaEK = 0.0;
            double relativeChangeData = 0.0;
            // Only the incompressible formula uses the pressure difference directly; the
            // compressible ones work from the inlet and outlet absolute pressures.
            double pressureDrop = PressDiffGap;
            balPist.ZetaEA = 1.0;
            int iterationCount = 0;
            do
            {
                iterationCount++;
                // Lambda starts at 0, so the first pass uses SumZetaK alone as the loss
                // coefficient, a frictionless estimate.
                double lambdaOld = massFlowPiston;
                // The gap friction term is λ·L/(2s), with hydraulic diameter 2s: λ = 0.03, L = 100
                // mm and s = 0.2 mm add 0.5·0.03·500 = 7.5 to SumZetaK.
                zetaEK = balPist.SumZetaK + 0.5 * lambdaOld * balPist.PistonLength / balPist.RadialClearance;

                if (incompressibleFlow)
                {
                    // Incompressible flow: the area pi·D·s times sqrt(2·Δp·ρ/ζ), with Δp scaled by
                    // 100000 and the average multiphase density.
                    massFlowFlat = stepWidth * balPist.PistonDiameter * balPist.RadialClearance * Math.Sqrt(2 * pressureDrop * 100000 * DensityMultiPhaseAverage / zetaEK);
                }
                else
                {
                    // Critical outlet-to-inlet pressure ratio, lowered by the gap losses. With ζ =
                    // 1 the root is 1, so for κ = 1.4 the ratio is (2/2.4)^3.5 ≈ 0.528; a larger ζ
                    // lowers it further.
                    double massFlowExp = Math.Pow(2 / (exponent + 1), exponent / (exponent - 1)) / Math.Sqrt(1 + massFlowTermSonSub * massFlowTermSonSub * (zetaEK - 1));
                    double dpKrit = massFlowExp * PressGapInlet;
                    // An outlet pressure below the critical value selects the choked formula,
                    // which depends on inlet conditions only; otherwise the subsonic formula uses
                    // the pressure ratio.
                    if (PressGapOutlet < dpKrit)
                    {
                        // Choked branch: 1/ψ² − 1 is added to ζ in the denominator, and the outlet
                        // pressure no longer enters.
                        massFlowFlat = stepWidth * balPist.PistonDiameter * balPist.RadialClearance * Math.Sqrt(PressGapInlet * 100000 * DensityMultiPhaseGapInlet / (zetaEK + 1 / (massFlowTermSonSub * massFlowTermSonSub) - 1));
                    }
                    else
                    {
                        // Subsonic branch: the flow scales with sqrt(1 − (p2/p1)²), so equal inlet
                        // and outlet pressures give zero flow.
                        massFlowFlat = stepWidth * balPist.PistonDiameter * balPist.RadialClearance * Math.Sqrt(PressGapInlet * 100000 * DensityMultiPhaseGapInlet * (1 - Math.Pow(PressGapOutlet / PressGapInlet, 2)) / zetaEK);
                    }
                }
                // Axial velocity is recovered from the mass flow using the average mixture density
                // and is used only to form the Reynolds number.
                velocityAx = massFlowFlat / (stepWidth * balPist.PistonDiameter * balPist.RadialClearance * DensityMultiPhaseAverage);
                reynoldsNoFrictionCoeff = 2 * balPist.RadialClearance * velocityAx / kinVisc;
                // Rotation factor: with A3 = 0.18 and equal rotational and axial Reynolds numbers
                // it is (1.18)^0.375 ≈ 1.064.
                frictionCoeff02 = Math.Pow(1 + balPist.FrictCoeffConstA3 * Math.Pow(relSpeedData / reynoldsNoFrictionCoeff, 2), 0.375);
                // Base lambda: A = 0.001, A1 = 6.5, A2 = 0.25 and Re = 10000 give log10(0.00165) ≈
                // −2.78, which squared is 7.74, so λ0 ≈ 0.0323.
                frictionCoeff0 = balPist.FrictCoeffConstA2 / Math.Pow(Math.Log10((balPist.FrictCoeffConstA + balPist.FrictCoeffConstA1 / reynoldsNoFrictionCoeff)), 2);
                massFlowPiston = frictionCoeff0 * frictionCoeff02;

                // Relative change against the previous lambda. The first pass compares with 0 and
                // yields 1, so a finite positive first lambda always leads to a second pass.
                relativeChangeData = Math.Abs((massFlowPiston - lambdaOld) / massFlowPiston);
            }
            while ((relativeChangeData > 0.001) && (iterationCount < 50));

            // A pass count below 50 means the tolerance was met. Reaching 50 passes is reported as
            // no convergence, even when the last pass itself met the tolerance.
            if (iterationCount < 50)
            {
                // A lambda that settled but is nonpositive or infinite is rejected as unusable
                // input data.
                if (massFlowPiston <= 0 || double.IsInfinity(massFlowPiston))
                {
                    if (errInfo != null)
                    {
                        errInfo.AddError("Calculation of leakage acc. to 7.010.002:<NL>Cannot calculate lambda value.<NL>Please check input data for leakage calculation.");
                    }
                    return false;
                }
                // Results are published only here, so a failed run leaves the previous values in
                // place.
                m_Lambda = massFlowPiston;
                m_AxialVelocityAverage = velocityAx;
                m_Re = reynoldsNoFrictionCoeff;
                m_Lambda0 = frictionCoeff0;
                m_Lambda_Lambda0 = frictionCoeff02;
                m_ZetaEK = zetaEK;
                LeakageMassFlowMultiPhase = massFlowFlat;
                KinViscosityAverage = kinVisc;
                // The averages handed to the friction-loss step are the multiphase ones.
                DensityAverage = DensityMultiPhaseAverage;
                return true;
            }
            else
            {
                if (errInfo != null)
                {
                    errInfo.AddError("Calculation of leakage acc. to 7.010.002:<NL>No iteration convergence reached for lambda value after {0} iteration steps.", iterationCount);
                }
                return false;
            }
        }

        /// <summary>
        /// Same lambda iteration as the compressible multiphase branch, but with pure gas
        /// properties. The axial velocity is the mean of the inlet and outlet velocities, each
        /// computed with its own gas density.
        /// </summary>
        bool pCalcLeakage_PureGas_7_010_003(PcfBalancePiston balPist, ErrorInfo errInfo)
        {
            double stepWidth = 3.141592653589793;     // pi
            // Same zero-leakage shortcut as the multiphase solver, with the gas viscosity and
            // density as averages.
            if (PressDiffGap < 0)
            {
                LeakageMassFlowGas = 0;
                KinViscosityAverage = KinViscosityGasAverage;
                DensityAverage = DensityGasAverage;
                return true;
            }
            double exponent = CpGas / (CpGas - GasConstR);
            double massFlowTermSonSub = Math.Pow(2 / (exponent + 1), 1 / (exponent - 1)) * Math.Sqrt(2 * exponent / (exponent + 1));
            double kinVisc = this.KinViscosityGasAverage;
            double pistonSurfSpeed = balPist.PistonDiameter * stepWidth * this.PistonSpeed / 60.0;
            double relSpeedData = 2 * balPist.RadialClearance * pistonSurfSpeed / kinVisc;

            // Same defaulting of A and A1 to A3 as in the multiphase solver, again written into
            // the piston object.
            if (!balPist.FrictCoeffConstAGiven)
            {
                balPist.FrictCoeffConstA = 0.135 * balPist.SurfaceRoughness / balPist.RadialClearance;
            }
            if (!balPist.FrictCoeffConstA1_3Given)
            {
                balPist.FrictCoeffConstA1 = 6.5;
                balPist.FrictCoeffConstA2 = 0.25;
                balPist.FrictCoeffConstA3 = 0.18;
            }

            double massFlowFlat = 0.0;
            double massFlowPiston = 0.0;
            double velocityAx = 0.0;
            double reynoldsNoFrictionCoeff = 0.0;
            double frictionCoeff0 = 0.0;
            double frictionCoeff02 = 0.0;
            double zetaEK = 0.0;
            double relativeChangeData = 0.0;

            balPist.ZetaEA = 1.0;
            int iterationCount = 0;
            do
            {
                iterationCount++;
                double lambdaOld = massFlowPiston;
                // As in the multiphase solver, the first pass uses SumZetaK alone, because
                // lambdaOld starts at 0.
                zetaEK = balPist.SumZetaK + 0.5 * lambdaOld * balPist.PistonLength / balPist.RadialClearance;

                double massFlowExp = Math.Pow(2 / (exponent + 1), exponent / (exponent - 1)) / Math.Sqrt(1 + massFlowTermSonSub * massFlowTermSonSub * (zetaEK - 1));
                double dpKrit = massFlowExp * PressGapInlet;
                // Choked-versus-subsonic test against the critical pressure as before, here with
                // the gas inlet density.
                if (PressGapOutlet < dpKrit)
                {
                    massFlowFlat = stepWidth * balPist.PistonDiameter * balPist.RadialClearance * Math.Sqrt(PressGapInlet * 100000 * DensityGasGapInlet / (zetaEK + 1 / (massFlowTermSonSub * massFlowTermSonSub) - 1));
                }
                else
                {
                    massFlowFlat = stepWidth * balPist.PistonDiameter * balPist.RadialClearance * Math.Sqrt(PressGapInlet * 100000 * DensityGasGapInlet * (1 - Math.Pow(PressGapOutlet / PressGapInlet, 2)) / zetaEK);
                }
                // The volume flows at the two ends differ by the density ratio. An inlet density
                // twice the outlet density doubles the outlet velocity relative to the inlet
                // velocity, and the mean lies between them.
                double volumeFlowGapInlet = massFlowFlat / DensityGasGapInlet;
                double volumeFlowGapOutlet = massFlowFlat / DensityGasGapOutlet;
                double axialVelocityInlet = volumeFlowGapInlet / (stepWidth * balPist.PistonDiameter * balPist.RadialClearance);
                double axialVelocityOutlet = volumeFlowGapOutlet / (stepWidth * balPist.PistonDiameter * balPist.RadialClearance);
                velocityAx = (axialVelocityInlet + axialVelocityOutlet) / 2.0;
                reynoldsNoFrictionCoeff = 2 * balPist.RadialClearance * velocityAx / kinVisc;
                frictionCoeff02 = Math.Pow(1 + balPist.FrictCoeffConstA3 * Math.Pow(relSpeedData / reynoldsNoFrictionCoeff, 2), 0.375);
                frictionCoeff0 = balPist.FrictCoeffConstA2 / Math.Pow(Math.Log10((balPist.FrictCoeffConstA + balPist.FrictCoeffConstA1 / reynoldsNoFrictionCoeff)), 2);
                massFlowPiston = frictionCoeff0 * frictionCoeff02;

                relativeChangeData = Math.Abs((massFlowPiston - lambdaOld) / massFlowPiston);
            }
            while ((relativeChangeData > 0.001) && (iterationCount < 50));

            // Same 50-pass limit and result checks as the multiphase solver.
            if (iterationCount < 50)
            {
                if (massFlowPiston <= 0 || double.IsInfinity(massFlowPiston))
                {
                    if (errInfo != null)
                    {
                        errInfo.AddError("Calculation of leakage acc. to 7.010.003:<NL>Cannot calculate lambda value.<NL>Please check input data for leakage calculation.");
                    }
                    return false;
                }
                m_Lambda = massFlowPiston;
                m_AxialVelocityAverage = velocityAx;
                m_Re = reynoldsNoFrictionCoeff;
                m_Lambda0 = frictionCoeff0;
                m_Lambda_Lambda0 = frictionCoeff02;
                m_ZetaEK = zetaEK;
                // Only the gas leakage property is written here; the multiphase and liquid leakage
                // properties are left untouched.
                LeakageMassFlowGas = massFlowFlat;
                KinViscosityAverage = kinVisc;
                DensityAverage = DensityGasAverage;
                return true;
            }
            else
            {
                if (errInfo != null)
                {
                    errInfo.AddError("Calculation of leakage acc. to 7.010.003:<NL>No iteration convergence reached for lambda value after {0} iteration steps.", iterationCount);
                }
                return false;
            }
        }

        // Leakage calculation acc. to Pump Calculation Formula 1.010.002
        //   Flow through a long annular gap with constant flow rate.
        bool pCalcLeakage_SinglePhase_1_010_002_Piston(PcfBalancePiston balPist, ErrorInfo errInfo)
        {
            // Unlike the other two solvers, A and A1 to A3 are always overwritten from the
            // labyrinth surface type, whatever the Given flags say, and the velocity comes
            // straight from the pressure drop with no compressibility.
            double shroudSurfSpeed = balPist.PistonDiameter * 3.141592653589793 * this.PistonSpeed / 60.0;
            double relSpeedData = 2 * balPist.RadialClearance * shroudSurfSpeed / this.KinViscosityLiquid;

            // Plain surfaces take A1 and A2 from the roughness class: N5 and N6 share one pair, N7
            // to N13 another, and any other class fails.
            if (balPist.LabyrinthSurface == PcfLabyrinthSurface.Plain)
            {
                balPist.FrictCoeffConstA = 0.000001;
                balPist.FrictCoeffConstA3 = 0.25;
                switch (balPist.SurfaceRoughnessClass)
                {
                    case PcfSurfaceRoughnessClass.N5:
                    case PcfSurfaceRoughnessClass.N6:
                        balPist.FrictCoeffConstA1 = 20.0;
                        balPist.FrictCoeffConstA2 = 0.245;
                        break;
                    case PcfSurfaceRoughnessClass.N7:
                    case PcfSurfaceRoughnessClass.N8:
                    case PcfSurfaceRoughnessClass.N9:
                    case PcfSurfaceRoughnessClass.N10:
                    case PcfSurfaceRoughnessClass.N11:
                    case PcfSurfaceRoughnessClass.N12:
                    case PcfSurfaceRoughnessClass.N13:
                        balPist.FrictCoeffConstA1 = 1.0;
                        balPist.FrictCoeffConstA2 = 0.612;
                        break;
                    default:
                        if (errInfo != null)
                        {
                            errInfo.AddError("Cannot set Friction Coefficients A1 and A2 for Labyrinth Surface {0} and Surface Rougness Class {1}<NL>because their value is not pre-defined. Choose N6 or N7", balPist.LabyrinthSurface, balPist.SurfaceRoughnessClass);
                        }
                        return false;
                }
            }
            else if (balPist.LabyrinthSurface == PcfLabyrinthSurface.Holes)
            {
                // Holes and both serration types use fixed constant sets that do not depend on the
                // roughness class.
                balPist.FrictCoeffConstA = 0.0140;
                balPist.FrictCoeffConstA3 = 0.1;
                balPist.FrictCoeffConstA1 = 6.5;
                balPist.FrictCoeffConstA2 = 0.31;
            }
            else if (balPist.LabyrinthSurface == PcfLabyrinthSurface.Serration_WithGrooves_Generation2)
            {
                balPist.FrictCoeffConstA = 0.0000010;
                balPist.FrictCoeffConstA3 = 0.1;
                balPist.FrictCoeffConstA1 = 0.25;
                balPist.FrictCoeffConstA2 = 0.863;
            }
            else if (balPist.LabyrinthSurface == PcfLabyrinthSurface.Serration_WithGrooves_Standard)
            {
                balPist.FrictCoeffConstA = 0.0001;
                balPist.FrictCoeffConstA3 = 0.05;
                balPist.FrictCoeffConstA1 = 20.0;
                balPist.FrictCoeffConstA2 = 0.467;
            }
            else
            {
                // Any other surface type fails before the pressure check, so even a negative
                // pressure difference returns false in that case.
                if (errInfo != null)
                {
                    errInfo.AddError("balPist.LabyrinthSurface = {0} not supported.", balPist.LabyrinthSurface);
                }
                return false;
            }

            // The zero-leakage shortcut comes after the constants are written, so they reach the
            // piston object even when no iteration runs. The liquid viscosity and the outlet
            // liquid density become the averages.
            if (PressDiffGap < 0)
            {
                LeakageMassFlowLiquid = 0;
                this.KinViscosityAverage = this.KinViscosityLiquid;
                this.DensityAverage = this.DensityLiquidGapOutlet;
                return true;
            }

            // set start values for iteration loop
            double massFlowPiston = 0.0;
            double velocityAx = 0.0;
            double reynoldsNoFrictionCoeff = 0.0;
            double frictionCoeff0 = 0.0;
            double frictionCoeff02 = 0.0;
            double zetaEK = 0.0;
            double relativeChangeData = 0.0;
            double pressureDrop = PressDiffGap;

            balPist.ZetaEA = 1.1;
            int iterationCount = 0;
            do
            {
                iterationCount++;
                double lambdaOld = massFlowPiston;
                zetaEK = balPist.SumZetaK + 0.5 * lambdaOld * balPist.PistonLength / balPist.RadialClearance;
                // Velocity from Bernoulli with losses, c = sqrt(2·Δp/ρ/ζ): Δp·100000 = 1e6, ρ =
                // 1000 and ζ = 8 give sqrt(250) ≈ 15.8.
                velocityAx = Math.Sqrt(2 * (pressureDrop * 100000 / this.DensityLiquidGapOutlet) / zetaEK);

                reynoldsNoFrictionCoeff = 2.0 * balPist.RadialClearance * velocityAx / this.KinViscosityLiquid;
                // For Re ≤ 2000 the laminar law λ = 96/Re applies (Re = 1000 gives 0.096), and
                // lambda0 and the rotation factor keep their last turbulent values, or 0 if there
                // were none. Above 2000 the same turbulent law as the other solvers applies.
                if (reynoldsNoFrictionCoeff <= 2000.0)
                {
                    massFlowPiston = 96.0 / reynoldsNoFrictionCoeff;
                }
                else
                {
                    frictionCoeff02 = Math.Pow(1 + balPist.FrictCoeffConstA3 * Math.Pow(relSpeedData / reynoldsNoFrictionCoeff, 2), 0.375);
                    frictionCoeff0 = balPist.FrictCoeffConstA2 / Math.Pow(Math.Log10(balPist.FrictCoeffConstA + balPist.FrictCoeffConstA1 / reynoldsNoFrictionCoeff), 2);
                    massFlowPiston = frictionCoeff0 * frictionCoeff02;
                }

                relativeChangeData = Math.Abs((massFlowPiston - lambdaOld) / massFlowPiston);
            }
            while ((relativeChangeData > 0.001) && (iterationCount < 50));

            if (iterationCount < 50)
            {
                if (massFlowPiston <= 0 || double.IsInfinity(massFlowPiston))
                {
                    if (errInfo != null)
                    {
                        errInfo.AddError("Calculation of leakage acc. to 1.010.002:<NL>Cannot calculate lambda value.<NL>Please check input data for leakage calculation.");
                    }
                    return false;
                }
                m_Lambda = massFlowPiston;
                m_AxialVelocityAverage = velocityAx;
                m_Re = reynoldsNoFrictionCoeff;
                m_Lambda0 = frictionCoeff0;
                m_Lambda_Lambda0 = frictionCoeff02;
                m_ZetaEK = zetaEK;
                // Mass flow is velocity times the gap area pi·D·s times the outlet liquid density.
                // For c = 15.8 m/s, D = 0.2 m, s = 0.2 mm and ρ = 1000 this is 15.8·1.257e-4·1000
                // ≈ 1.99 kg/s.
                LeakageMassFlowLiquid = velocityAx * Math.PI * balPist.PistonDiameter * balPist.RadialClearance * DensityLiquidGapOutlet;
                this.KinViscosityAverage = this.KinViscosityLiquid;
                this.DensityAverage = this.DensityLiquidGapOutlet;
                return true;
            }
            else
            {
                if (errInfo != null)
                {
                    errInfo.AddError("Calculation of leakage acc. to 1.010.002:<NL>No iteration convergence reached for lambda value after {0} iteration steps.", iterationCount);
                }
                return false;
            }
        }

        #region OutputText

        /// <summary>
        /// Builds a report of the inputs and results of the last calculation for the configured
        /// method. Lines are separated by \r\n and columns by \t. Values with a configured unit go
        /// through the matching UnitSetting, the rest through fixed patterns such as #0.000.
        /// </summary>
        public string MkText(int tabCount)
        {
            // Unit settings are read from the global MPP configuration each time the report is
            // built.
            UnitConfig ucfgMpp = MPPSystem.UnitConfigMPP;
            UnitSetting unitout_dynvisc = ucfgMpp.UnitSettingFluidDynViscosity;
            UnitSetting unitout_kinvisc = ucfgMpp.UnitSettingFluidKinViscosity;
            UnitSetting unitout_specheat = ucfgMpp.UnitSettingSpecificHeat;
            UnitSetting unitout_press = ucfgMpp.UnitSettingPressure;
            UnitSetting unitout_temp = ucfgMpp.UnitSettingFluidTemperature;
            UnitSetting unitout_rho = ucfgMpp.UnitSettingFluidDensity;
            UnitSetting unitout_power = ucfgMpp.UnitSettingPumpPower;

            StringBuilder sb = new StringBuilder(80);

            // Both multiphase variants share one report layout.
            if (this.LeakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002 || this.LeakageCalculation == PcfLeakageCalculation.MultiPhase_Leakage_7_010_002_incompressible)
            {
                sb.AppendFormat("Used fluid property data:");
                // The shroud report leaves out the fluid property list and points to the balance
                // piston report instead.
                if (this.LeakageDeviceType == PcfLeakageDeviceType.Piston)
                {
                    sb.AppendFormat(unitout_dynvisc.Format("\r\n- Dynamic Viscosity Liquid <tab>{USignB}\t{0}", DynViscosityLiquid));
                    sb.AppendFormat(unitout_dynvisc.Format("\r\n- Dynamic Viscosity Gas <tab>{USignB}\t{0}", DynViscosityGas));
                    sb.AppendFormat(unitout_kinvisc.Format("\r\n- Kinematic Viscosity Mixture <tab>{USignB}\t{0}", this.KinViscosityAverage));
                    sb.AppendFormat(unitout_specheat.Format("\r\n- Spec.Heat Liquid cp <tab>{USignB}\t{0}", this.CpLiquid));
                    sb.AppendFormat(unitout_specheat.Format("\r\n- Spec.Heat Gas cp <tab>{USignB}\t{0}", this.CpGas));
                    sb.AppendFormat("\r\n- Gas Constant R<tab>[J/Kg K]\t{0}", this.GasConstR.ToString("#0.0"));
                    sb.AppendFormat(unitout_rho.Format("\r\n- Liquid Density <tab>{USignB}\t{0}", DensityLiquidGapOutlet));
                }
                else if (this.LeakageDeviceType == PcfLeakageDeviceType.ImpellerShroud)
                {
                    sb.AppendFormat("\r\n- see Balance Piston");
                }
                sb.AppendFormat("\r\nGap Location (Inlet = fluid entry, Outlet = fluid exit)<tab>\tInlet\tOutlet");
                sb.AppendFormat(unitout_press.Format("\r\n- Abs.Fluid Pressure<tab>{USignB}\t{0}\t{1}", PressGapInlet, PressGapOutlet));
                sb.AppendFormat(unitout_temp.Format("\r\n- Fluid Temperature <tab>{USignB}\t{0}\t{1}\t(avg.Temp.{2})", TempGapInlet, TempGapOutlet, TempAverage));
                sb.AppendFormat(unitout_rho.Format("\r\n- Gas Density <tab>{USignB}\t{0}\t{1}\t(based on avg.Temp.)", DensityGasGapInlet, DensityGasGapOutlet));
                sb.AppendFormat(unitout_rho.Format("\r\n- Multiphase Fluid Density <tab>{USignB}\t{0}\t{1}", DensityMultiPhaseGapInlet, DensityMultiPhaseGapOutlet));
                sb.AppendFormat("\r\n- GVF <tab>[%]\t{0}\t{1}", GVFPercentGapInlet.ToString("#0.0"), GVFPercentGapOutlet.ToString("#0.0"));
                sb.AppendFormat("\r\n");

                sb.Append("\r\nResult of iterative leakage calculation:");
                sb.AppendFormat("\r\n- Friction coeff. lambda <tab>[-]\t{0}", this.Lambda.ToString("#0.00000"));
                sb.AppendFormat("\r\n  ( c axial[m/s] = {0}; Re = {1}; lambda0 = {2}; lambda/lambda0 = {3} )", this.AxialVelocityAverage.ToString("#0.0"), this.Re.ToString("#0.0"), this.Lambda0.ToString("#0.00000"), this.Lambda_Lambda0.ToString("#0.000"));
                sb.AppendFormat("\r\n- Overall loss coefficient <tab>[-]\t{0}", this.ZetaEK.ToString("#0.000"));

                // Mass flow without leakage and the increase ratio appear only for the piston.
                if (this.LeakageDeviceType == PcfLeakageDeviceType.Piston)
                {
                    sb.AppendFormat("\r\n- Multiphase leakage mass flow piston <tab>[kg/s]\t{0}", this.LeakageMassFlowMultiPhase.ToString("#0.000"));
                    sb.AppendFormat("\r\n- Multiphase pump mass flow without piston<tab>[kg/s]\t{0}", this.MassFlowMultiPhaseWithoutLeakage.ToString("#0.000"));
                    sb.AppendFormat("\r\n- Multiphase mass flow increase by leakage <tab>[-]\t{0}", this.LeakageMassFlowRatioMultiPhase.ToString("#0.0000"));
                }
                else if (this.LeakageDeviceType == PcfLeakageDeviceType.ImpellerShroud)
                {
                    sb.AppendFormat("\r\n- Multiphase leakage mass flow shroud <tab>[kg/s]\t{0}", this.LeakageMassFlowMultiPhase.ToString("#0.000"));
                }
            }
            else if (this.LeakageCalculation == PcfLeakageCalculation.PureGas_Leakage_7_010_003)
            {
                // The pure gas report lists only gas properties and reads the gas leakage and gas
                // ratio properties.
                sb.AppendFormat("Used fluid property data (see Design Point and Balance Piston for more data):");
                sb.AppendFormat(unitout_dynvisc.Format("\r\n- Dynamic Viscosity Gas <tab>{USignB}\t{0}", DynViscosityGas));
                sb.AppendFormat(unitout_kinvisc.Format("\r\n- Kinematic Viscosity Gas <tab>{USignB}\t{0}", this.KinViscosityAverage));
                sb.AppendFormat(unitout_specheat.Format("\r\n- Spec.Heat Gas cp <tab>{USignB}\t{0}", this.CpGas));
                sb.AppendFormat("\r\n- Gas Constant R<tab>[J/Kg K]\t{0}", this.GasConstR.ToString("#0.0"));
                sb.AppendFormat("\r\nGap Location (Inlet = fluid entry, Outlet = fluid exit)<tab>\tInlet\tOutlet");
                sb.AppendFormat(unitout_press.Format("\r\n- Abs.Fluid Pressure<tab>{USignB}\t{0}\t{1}", PressGapInlet, PressGapOutlet));
                sb.AppendFormat(unitout_temp.Format("\r\n- Fluid Temperature <tab>{USignB}\t{0}\t{1}\t(avg.Temp.{2})", TempGapInlet, TempGapOutlet, TempAverage));
                sb.AppendFormat(unitout_rho.Format("\r\n- Gas Density <tab>{USignB}\t{0}\t{1}(based on avg.Temp.)", DensityGasGapInlet, DensityGasGapOutlet));
                sb.AppendFormat("\r\n");

                sb.AppendFormat("\r\nResult of iterative leakage calculation:");
                sb.AppendFormat("\r\n- Friction coeff. lambda <tab>[-]\t{0}", this.Lambda.ToString("#0.00000"));
                sb.AppendFormat("\r\n  ( c axial[m/s] = {0}; Re = {1}; lambda0 = {2}; lambda/lambda0 = {3} )", this.AxialVelocityAverage.ToString("#0.0"), this.Re.ToString("#0.0"), this.Lambda0.ToString("#0.00000"), this.Lambda_Lambda0.ToString("#0.000"));
                sb.AppendFormat("\r\n- Overall loss coefficient <tab>[-]\t{0}", this.ZetaEK.ToString("#0.000"));
                sb.AppendFormat("\r\n- Gas leakage mass flow piston <tab>[kg/s]\t{0}", this.LeakageMassFlowGas.ToString("#0.000"));
                sb.AppendFormat("\r\n- Multiphase pump mass flow without piston<tab>[kg/s]\t{0}", this.MassFlowMultiPhaseWithoutLeakage.ToString("#0.000"));
                sb.AppendFormat("\r\n- Multiphase mass flow increase by pure gas leakage<tab>[-]\t{0}", this.LeakageMassFlowRatioGas.ToString("#0.0000"));
            }
            else if (this.LeakageCalculation == PcfLeakageCalculation.SinglePhase_Leakage_1_010_002)
            {
                // The single-phase report lists liquid properties and the liquid leakage and ratio
                // properties.
                sb.AppendFormat("Used fluid property data (see Design Point and Balance Piston for more data):");
                sb.AppendFormat(unitout_dynvisc.Format("\r\n- Dynamic Viscosity Liquid <tab>{USignB}\t{0}", DynViscosityLiquid));
                sb.AppendFormat(unitout_kinvisc.Format("\r\n- Kinematic Viscosity Liquid <tab>{USignB}\t{0}", this.KinViscosityAverage));
                sb.AppendFormat(unitout_specheat.Format("\r\n- Spec.Heat Liquid cp <tab>{USignB}\t{0}", this.CpLiquid));
                sb.AppendFormat("\r\nGap Location (Inlet = fluid entry, Outlet = fluid exit)<tab>\tInlet\tOutlet");
                sb.AppendFormat(unitout_press.Format("\r\n- Abs.Liquid Pressure<tab>{USignB}\t{0}\t{1}", PressGapInlet, PressGapOutlet));
                sb.AppendFormat(unitout_temp.Format("\r\n- Liquid Temperature <tab>{USignB}\t{0}\t{1}\t(avg.{2})", TempGapInlet, TempGapOutlet, TempAverage));
                sb.AppendFormat(unitout_rho.Format("\r\n- Liquid Density <tab>{USignB}\t{0}\t{1}", DensityLiquidGapOutlet, DensityLiquidGapOutlet));
                sb.AppendFormat("\r\n");

                sb.Append("\r\nResult of iterative leakage calculation:");
                sb.AppendFormat("\r\n- Friction coeff. lambda <tab>[-]\t{0}", this.Lambda.ToString("#0.00000"));
                sb.AppendFormat("\r\n  ( c axial[m/s] = {0}; Re = {1}; lambda0 = {2}; lambda/lambda0 = {3} )", this.AxialVelocityAverage.ToString("#0.0"), this.Re.ToString("#0.0"), this.Lambda0.ToString("#0.00000"), this.Lambda_Lambda0.ToString("#0.000"));
                sb.AppendFormat("\r\n- Overall loss coefficient <tab>[-]\t{0}", this.ZetaEK.ToString("#0.000"));
                sb.AppendFormat("\r\n- Liquid leakage mass flow piston <tab>[kg/s]\t{0}", this.LeakageMassFlowLiquid.ToString("#0.000"));
                sb.AppendFormat("\r\n- Liquid pump mass flow without piston<tab>[kg/s]\t{0}", this.MassFlowMultiPhaseWithoutLeakage.ToString("#0.000"));
                sb.AppendFormat("\r\n- Liquid mass flow increase by single phase leakage <tab>[-]\t{0}", this.LeakageMassFlowRatioLiquid.ToString("#0.0000"));
            }

            // The friction-loss section is written for every method, even one that produced no
            // section above; the shroud lists only the cylinder loss.
            sb.AppendFormat("\r\n");
            if (this.LeakageDeviceType == PcfLeakageDeviceType.Piston)
            {
                sb.Append("\r\nFriction Losses Balance Piston:");
                sb.AppendFormat(unitout_power.Format("\r\n- Friction losses piston cylinder <tab>{USignB}\t{0}", this.FrictionLossPistonCylinder));
                sb.AppendFormat(unitout_power.Format("\r\n- Friction losses piston hub <tab>{USignB}\t{0}", this.FrictionLossPistonHub));
            }
            else if (this.LeakageDeviceType == PcfLeakageDeviceType.ImpellerShroud)
            {
                sb.Append("\r\nFriction Losses Impeller Shroud:");
                sb.AppendFormat(unitout_power.Format("\r\n- Friction losses shroud cylinder <tab>{USignB}\t{0}", this.FrictionLossPistonCylinder));
            }

            // tabCount = 2 turns every <tab> into two tab characters and tabCount = 0 just removes
            // the placeholders; a negative count makes the string constructor throw.
            string sidents = new string(Convert.ToChar("\t"), tabCount);
            string smktxt = sb.ToString().Replace("<tab>", sidents);
            return smktxt;
        }

        #endregion

    }
}
