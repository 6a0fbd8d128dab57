using System;
using System.Collections.Generic;

namespace MyGeometry
{
    /// <summary>
    /// A sparse matrix kept as one list of entries per row.
    /// </summary>
    public class SparseMatrix
    {
        /// <summary>
        /// One stored entry: its column and value.
        /// </summary>
        public class Element
        {
            int column;
            double value;

            public Element(int column, double value)
            {
                this.column = column;
                this.value = value;
            }

            public int Column
            {
                get { return column; }
            }

            public double Value
            {
                get { return value; }
                set { this.value = value; }
            }
        }

        int columnSize;
        List<List<Element>> rows = new List<List<Element>>();

        public SparseMatrix(int rowSize, int columnSize)
        {
            this.columnSize = columnSize;
            for (int i = 0; i < rowSize; i++)
                AddRow();
        }

        public int RowSize
        {
            get { return rows.Count; }
        }

        public int ColumnSize
        {
            get { return columnSize; }
        }

        public List<List<Element>> Rows
        {
            get { return rows; }
        }

        /// <summary>
        /// Stores a new entry without looking for one already at (row, column).
        /// </summary>
        public void AddElement(int row, int column, double value)
        {
            rows[row].Add(new Element(column, value));
        }

        /// <summary>
        /// Appends an empty row.
        /// </summary>
        public void AddRow()
        {
            rows.Add(new List<Element>());
        }

        /// <summary>
        /// Adds value to the entry at (row, column), or stores a new entry there.
        /// </summary>
        public void AddValueTo(int row, int column, double value)
        {
            foreach (Element e in rows[row])
            {
                if (e.Column != column) continue;
                e.Value += value;
                return;
            }
            AddElement(row, column, value);
        }

        /// <summary>
        /// Orders each row's entries by column.
        /// </summary>
        public void SortElement()
        {
            foreach (List<Element> row in rows)
                row.Sort(delegate(Element a, Element b) { return a.Column.CompareTo(b.Column); });
        }
    }
}
