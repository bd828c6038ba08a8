/*
 * Holds the results of a wax-amount calculation: a phase count plus solids mole and weight
 * percentages and gas and liquid mole percentages, each behind a plain get/set property. A new
 * instance starts with zero phases and every percentage set to RslvConstants.LdNA. Clone builds a
 * default instance and then overwrites all five fields through CopyTo, so the copy ends up equal
 * to its source.
 */
using System;
using System.Collections.Generic;

namespace Beldevel.BRIDEVIK.ResolveObj.PVTP {
    public class WaxAmountResult {
        private int numberOfPhases;
        private double solidsMolePercent;
        private double solidsWeightPercent;
        private double gasMolePercent;
        private double liquidMolePercent;
        public WaxAmountResult() {
            int phases = 0;
            numberOfPhases = phases;
            solidsMolePercent = RslvConstants.LdNA;
            solidsWeightPercent = RslvConstants.LdNA;
            gasMolePercent = RslvConstants.LdNA;
            liquidMolePercent = RslvConstants.LdNA;
        }
        public WaxAmountResult Clone() {
            WaxAmountResult clone = new WaxAmountResult();
            this.CopyTo(clone);
            return clone;
        }
        /// <summary>
        /// Copies all five fields into target one by one; target must be non-null, and since every
        /// field is a value type, later changes to either object do not reach the other.
        /// </summary>
        public void CopyTo(WaxAmountResult target) {
            int phases = numberOfPhases;
            target.numberOfPhases = phases;
            double solidsMole = solidsMolePercent;
            target.solidsMolePercent = solidsMole;
            target.solidsWeightPercent = solidsWeightPercent;
            target.gasMolePercent = gasMolePercent;
            target.liquidMolePercent = liquidMolePercent;
        }
        public int NumberOfPhases {
            get {
                return numberOfPhases;
            }
            set {
                numberOfPhases = value;
            }
        }
        public double SolidsMolePercent {
            get {
                return solidsMolePercent;
            }
            set {
                solidsMolePercent = value;
            }
        }
        public double SolidsWeightPercent {
            get {
                return solidsWeightPercent;
            }
            set {
                solidsWeightPercent = value;
            }
        }
        public double GasMolePercent {
            get {
                return gasMolePercent;
            }
            set {
                gasMolePercent = value;
            }
        }
        public double LiquidMolePercent {
            get {
                return liquidMolePercent;
            }
            set {
                liquidMolePercent = value;
            }
        }
    }
}
