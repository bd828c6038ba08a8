/*
 * Stores text cells in a jagged grid of rows and columns that grows on demand.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace ZennoRen.NLib.Common {
    // Collects text cells by rows and cols.
    class TextTableBuilder {
        // members
        private List<List<string>> m_Rows = new List<List<string>>();

        // constructors
        public TextTableBuilder() {
        }

        // methods
        public void Add(int row, int col, string text) {
            // Missing rows are created and the row is padded with "" up to col. For example, on an
            // empty table, Add(2,1,"x") creates 3 rows, and row 2 becomes ["", "x"]. Negative
            // indices throw.
            if (row >= m_Rows.Count) {
                for (int r = m_Rows.Count; r <= row; r++) {
                    m_Rows.Add(new List<string>());
                }
            }
            if (col >= m_Rows[row].Count) {
                for (int c = m_Rows[row].Count; c <= col; c++) {
                    m_Rows[row].Add("");
                }
            }
            m_Rows[row][col] = text;
        }
    }
}
