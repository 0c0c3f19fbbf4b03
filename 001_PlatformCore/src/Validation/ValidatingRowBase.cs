/*
 * Holds one row of a delimited input file while it is being validated: the split columns, the
 * delimiter that separated them, the row's line number in the incoming file, and the error details
 * for the row and its columns. Derived classes take the row text through the set-only Inputline
 * property. They alone decide how that text becomes Columns, how GetPostfixRow picks columns from
 * its parameters, and how the row is rendered as a string. This base class only stores values, and
 * none of the error fields is filled from or checked against the others.
 */
using System;
using System.Collections.Generic;


namespace Platform.Core.Validation
{
    /// <summary>
    /// Base class of the application specific rows
    /// </summary>
    public abstract class ValidatingRowBase
    {
        /// <summary>
        /// Columns of the row arranged in a string array
        /// </summary>
        private string[] m_strArrColumns;

        /// <summary>
        /// Number of columns in the columns array
        /// </summary>
        private int m_ColumnsCount;     

        /// <summary>
        /// Delimiter character that seperates columns (ie. |, ,)
        /// </summary>
        private char m_ColumnDelimiter;

        /// <summary>
        /// Number that is the column that contains the error message
        /// </summary>
        private int m_ErrorMessageColumn;

        /// <summary>
        /// Number of the row in the original incoming file
        /// </summary>
        private int m_InputLineNumber;

        /// <summary>
        /// Number that is the column in the row in which the error occurs
        /// </summary>
        private int m_ColumnWithError;

        /// <summary>
        /// State of the row; true if row contains an error, false if not
        /// </summary>
        private bool m_bHasError;

        /// <summary>
        /// String that contains the main error message of why the row is invalid
        /// </summary>
        private string m_ErrorMessage;

        /// <summary>
        /// Array of column level error messages
        /// </summary>
        private List<string> m_ColumnErrors;

        /// <summary>
        /// Abstract property that is the string representation of the row
        /// </summary>
        public abstract string Inputline
        {   set; }

        /// <summary>
        /// Property that is an array of the string columns
        /// </summary>
        public string[] Columns 
        {
            // Returns the stored array itself, so element changes made through it show in this
            // row; ColumnsCount stays correct because an array's length cannot change.
            get { return m_strArrColumns; }
            set
            {
                m_strArrColumns = value;
                // ColumnsCount has no setter, so it stays in step with the array only through this
                // assignment. A null array throws NullReferenceException here, after the field has
                // already been set to null.
                m_ColumnsCount = m_strArrColumns.Length;
            }
        }

        /// <summary>
        /// Property that is the number of columns in the columns array
        /// </summary>
        public int ColumnsCount
        {   get { return m_ColumnsCount; } }

        /// <summary>
        /// Property that is the delimiter that seperates the columns within the original string
        /// </summary>
        public char ColumnDelimiter
        {
            // A plain stored value; changing it after Columns is set does not split the row again
            // here.
            get { return m_ColumnDelimiter; }
            set { m_ColumnDelimiter = value; }
        }

        /// <summary>
        /// Property that is the integer that represents the column that holds the error message
        /// </summary>
        public int ErrorMessageColumn
        {
            // Stored as given; nothing ties it to ColumnsCount, so it may point outside the
            // columns array.
            get { return m_ErrorMessageColumn; }
            set { m_ErrorMessageColumn = value; }
        }

        /// <summary>
        /// Property that is the row number of the row in the original input file
        /// </summary>
        public int InputLineNumber
        {
            // Zero until the caller that reads the file assigns it.
            get { return m_InputLineNumber; }
            set { m_InputLineNumber = value; }
        }

        /// <summary>
        /// Property that is the column integer where the error in the row occurs
        /// </summary>
        public int ColumnWithError
        {
            // Like ErrorMessageColumn, it is not checked against ColumnsCount.
            get { return m_ColumnWithError; }
            set { m_ColumnWithError = value; }
        }

        /// <summary>
        /// Property that is true if the row contains an error
        /// </summary>
        public bool HasError
        {
            // An independent flag that is not derived from ErrorMessage or ColumnErrors, so
            // callers must keep the three consistent.
            get { return m_bHasError; }
            set { m_bHasError = value; }
        }

        /// <summary>
        /// Property that is the main error message for the row
        /// </summary>
        public string ErrorMessage
        {
            // Null until assigned; this is the row-level message, kept apart from the per-column
            // ColumnErrors.
            get { return m_ErrorMessage; }
            set { m_ErrorMessage = value; }
        }

        /// <summary>
        /// Property that is an array of errors of the columns in the row
        /// </summary>
        public List<string> ColumnErrors
        {
            // The field has no initializer, so this returns null until a list is assigned. The
            // setter keeps the caller's reference, so items the caller adds later show through
            // this row.
            get { return m_ColumnErrors; }
            set { m_ColumnErrors = value; }
        }

        /// <summary>
        /// Abstract method that gets a specific string column and parameters
        /// </summary>
        /// <param name="parameters">Specifies the column(s) you wish to load into the return string</param>
        /// <returns>Specified column within the input string</returns>
        public abstract string GetPostfixRow(string parameters);

        /// <summary>
        /// Abstract method that converts the validating row to a string representation
        /// </summary>
        /// <returns>A string that represents the row</returns>
        public abstract override string ToString();
    }
}
