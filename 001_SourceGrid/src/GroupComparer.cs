/*
 * Orders grid cells for sorting and grouping, pinning report footer and summary rows to the end
 * and keeping each group's header before and footer after its rows. Compare first places rows by
 * their row type, then by the row's group value when the grid is grouped, and finally by the cells
 * themselves through CompareEx. The static Ascending flag is shared by every instance and flips
 * the sign of the type and group decisions, so it must be set before a sort starts.
 */
using System;
using System.Collections;

namespace SourceGrid
{
    /// <summary>
    /// Use this class to compare two cells, used for the Sort and Group methods.
    /// </summary>
    public class GroupComparer: System.Collections.IComparer 
    {
        /// <summary>
        /// Compare two cell object. First try to cast the objects as a Cell then Compare the Cell.Value
        /// </summary>
        /// <param name="x">Cell object</param>
        /// <param name="y">cell object</param>
        /// <returns></returns>
        public virtual int Compare(object x, object y) 
        {
            // Null sorts before any cell, and two nulls are equal.
            if (x == null && y == null)
                return 0;
            else if (x == null)
                return -1;
            else if (y == null)
                return 1;
            else
            {
                // Any non-null argument must be a Cell, or the cast throws InvalidCastException.
                Cells.Cell c1 = (Cells.Cell)x;
                Cells.Cell c2 = (Cells.Cell)y;

                if (c1 == c2)
                    return 0;
                else
                {

                    // The footer check runs before the summary check, so a summary row compared
                    // with a footer row comes first when Ascending is true.
                    if (c1.Row.RowType == RowType.ReportFooter)
                    {
                        return Ascending ? 1 : -1;
                    }
                    if (c2.Row.RowType == RowType.ReportFooter)
                    {
                        return Ascending ? -1 : 1;
                    }

                    if (c1.Row.RowType == RowType.ReportSummary)
                    {
                        return Ascending ? 1 : -1;
                    }
                    if (c2.Row.RowType == RowType.ReportSummary)
                    {
                        return Ascending ? -1 : 1;
                    }

                    if (c1.Grid.HasGroup)
                    {

                        // Rows in different groups are ordered by group value alone; for example,
                        // group values 3 and 5 give a negative result, which becomes positive when
                        // Ascending is false.
                        int result = CompareEx(c1.Row.GroupValue, c2.Row.GroupValue);

                        if (result != 0)
                        {
                            return Ascending ? result : -result;
                        }
                        else if (c1.Row.RowType == RowType.GroupHeader || c2.Row.RowType == RowType.GroupHeader)
                        {
                            if (result == 0)
                            {
                                // Within one group the header row comes before its other rows when
                                // Ascending is true.
                                if (c1.Row.RowType == RowType.GroupHeader)
                                    return Ascending ? -1 : 1;
                                if (c2.Row.RowType == RowType.GroupHeader)
                                    return Ascending ? 1 : -1;
                            }

                            return result;
                        }
                        else if (c1.Row.RowType == RowType.GroupFooter || c2.Row.RowType == RowType.GroupFooter)
                        {
                            if (result == 0)
                            {
                                // Within one group the footer row comes after its other rows when
                                // Ascending is true.
                                if (c1.Row.RowType == RowType.GroupFooter)
                                    return Ascending ? 1 : -1;
                                if (c2.Row.RowType == RowType.GroupFooter)
                                    return Ascending ? -1 : 1;
                            }

                            return result;

                        }
                        else
                        {
                            if (result == 0)
                            {
                                // Data rows of the same group fall back to comparing the cells,
                                // and this result is not negated by Ascending.
                                result = CompareEx(c1, c2);
                            }
                            return result;
                        }
                    }
                    else
                        return CompareEx(c1, c2);
                }
            }


        }

        /// <summary>
        /// Nulls sort first, and an IComparable value is compared only against a value of exactly
        /// the same type. Otherwise -1 is returned, so an int against a string gives -1 in either
        /// order. Values that are not comparable are treated as cells and compared by CompareValue
        /// under the same rules.
        /// </summary>
        private int CompareEx(object c1, object c2)
        {
            if (c1 == null && c2 == null)
                return 0;
            else if (c1 == null)
                return -1;
            else if (c2 == null)
                return 1;
            else if (c1 is System.IComparable)
            {
                if (c1.GetType().Equals(c2.GetType()) == false)
                    return -1;
                else
                    return ((IComparable)c1).CompareTo(c2);
            }
            else if (c2 is System.IComparable)
            {
                if (c1.GetType().Equals(c2.GetType()) == false)
                    return -1;
                else
                    return -1 * ((IComparable)c2).CompareTo(c1);
            }
            else
            {
                object o1 = ((Cells.Cell)c1).CompareValue;
                object o2 = ((Cells.Cell)c2).CompareValue;

                if (o1 == null && o2 == null)
                    return 0;
                else if (o1 == null)
                    return -1;
                else if (o2 == null)
                    return 1;
                else if (o1 is System.IComparable)
                {
                    if (o1.GetType().Equals(o2.GetType()) == false)
                        return -1;
                    else
                        return ((IComparable)o1).CompareTo(o2);

                }
                else if (o2 is System.IComparable)
                {
                    if (o1.GetType().Equals(o2.GetType()) == false)
                        return -1;
                    else
                        return -1 * ((IComparable)o2).CompareTo(o1);
                }

                // Reached only when neither CompareValue implements IComparable.
                throw new ArgumentException("Invalid cell object, no IComparable interface found");
            }

        }
        /// <summary>
        /// Static, so a change affects every comparer and every sort that follows.
        /// </summary>
        internal static bool Ascending = true;
    }

    /// <summary>
    /// Type of rows
    /// </summary>
    public enum RowType
    {
        /// <summary>
        /// An ordinary row, ordered by group value and then by cell value rather than by a fixed
        /// position.
        /// </summary>
        Data = 0,
        /// <summary>
        /// Report title row
        /// </summary>
        ReportTitle = 1,
        /// <summary>
        /// Group header extra row
        /// </summary>
        GroupHeader = 2,
        /// <summary>
        /// Group footer extra row
        /// </summary>
        GroupFooter = 3,
        /// <summary>
        /// Report summary extra row
        /// </summary>
        ReportSummary = 4,
        /// <summary>
        /// Report footer extra row
        /// </summary>
        ReportFooter = 5
    }
}
