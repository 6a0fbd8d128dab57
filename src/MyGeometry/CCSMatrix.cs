using System;
using System.Collections.Generic;

namespace MyGeometry
{
    /// <summary>
    /// Compressed column storage: the entries of column j are at ColIndex[j] up to
    /// ColIndex[j + 1], each with its row in RowIndex and its value in Values, rows in increasing
    /// order.
    /// </summary>
    public class CCSMatrix
    {
        int rowSize;
        int columnSize;
        int[] rowIndex;
        int[] colIndex;
        double[] values;

        public int RowSize
        {
            get { return rowSize; }
        }

        public int ColumnSize
        {
            get { return columnSize; }
        }

        public int NumNonZero
        {
            get { return values.Length; }
        }

        public int[] RowIndex
        {
            get { return rowIndex; }
        }

        public int[] ColIndex
        {
            get { return colIndex; }
        }

        public double[] Values
        {
            get { return values; }
        }

        public CCSMatrix(SparseMatrix matrix)
        {
            rowSize = matrix.RowSize;
            columnSize = matrix.ColumnSize;
            colIndex = new int[columnSize + 1];
            foreach (List<SparseMatrix.Element> row in matrix.Rows)
                foreach (SparseMatrix.Element e in row)
                    colIndex[e.Column + 1]++;
            for (int j = 0; j < columnSize; j++)
                colIndex[j + 1] += colIndex[j];
            rowIndex = new int[colIndex[columnSize]];
            values = new double[colIndex[columnSize]];

            // Walking the rows in order leaves each column's rows in increasing order.
            int[] next = (int[])colIndex.Clone();
            for (int i = 0; i < rowSize; i++)
                foreach (SparseMatrix.Element e in matrix.Rows[i])
                {
                    int k = next[e.Column]++;
                    rowIndex[k] = i;
                    values[k] = e.Value;
                }
        }

        /// <summary>
        /// Aᵀb: entry j is column j of this matrix dotted with b.
        /// </summary>
        public double[] TransposeMultiply(double[] b)
        {
            double[] ret = new double[columnSize];
            for (int j = 0; j < columnSize; j++)
                for (int k = colIndex[j]; k < colIndex[j + 1]; k++)
                    ret[j] += values[k] * b[rowIndex[k]];
            return ret;
        }

        /// <summary>
        /// AᵀA, a symmetric columnSize × columnSize matrix. Column j of it is the sum over the
        /// entries a_kj of column j of a_kj times row k, so the rows are gathered first.
        /// </summary>
        public CCSMatrix TransposeMultiplySelf()
        {
            SparseMatrix rows = new SparseMatrix(rowSize, columnSize);
            for (int j = 0; j < columnSize; j++)
                for (int k = colIndex[j]; k < colIndex[j + 1]; k++)
                    rows.AddElement(rowIndex[k], j, values[k]);

            SparseMatrix ret = new SparseMatrix(columnSize, columnSize);
            double[] sum = new double[columnSize];
            bool[] used = new bool[columnSize];
            List<int> usedColumns = new List<int>();
            for (int j = 0; j < columnSize; j++)
            {
                for (int k = colIndex[j]; k < colIndex[j + 1]; k++)
                    foreach (SparseMatrix.Element e in rows.Rows[rowIndex[k]])
                    {
                        if (!used[e.Column])
                        {
                            used[e.Column] = true;
                            usedColumns.Add(e.Column);
                        }
                        sum[e.Column] += values[k] * e.Value;
                    }
                // AᵀA is symmetric, so column j's entries are stored as row j.
                foreach (int i in usedColumns)
                {
                    ret.AddElement(j, i, sum[i]);
                    sum[i] = 0;
                    used[i] = false;
                }
                usedColumns.Clear();
            }
            return new CCSMatrix(ret);
        }
    }
}
