/*
 * Wraps a native dbExpress cursor so callers can step through rows and read columns through
 * ISQLCursor. Callers use 0-based column numbers, and each method adds 1 before calling
 * DbExpressAccess, or passes the number to DbxUtils as is. Rows-affected counts and
 * stored-procedure status come from the owning DbExpressCommand. For commands that are not stored
 * procedures, Release also closes that command. Several getters are fixed stubs that return 0.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ZaldeTix.Common;

namespace ZaldeTix.Explorer
{

  /// <summary>
  /// Thin cursor wrapper; a handle of -1 means Execute produced no result set or the handle has
  /// been released or handed to the command.
  /// </summary>
  public unsafe class DbExpressCursor : ISQLCursor
  {

	    protected int                  m_cursorID;
	    protected DbExpressCommand     m_objCommand;

	    /*
	    ====================
	    Constructor
	    ====================
	    */
	    public DbExpressCursor(DbExpressCommand comm, int iHandle)
	    {
		    m_objCommand = comm ;
		    m_cursorID   = iHandle ;
	    }

    	/*
	    ====================
	    Destructor
	    ====================
	    */
	    ~DbExpressCursor()
	    {
		    // The finalizer runs Release; a successful non-procedure Release suppresses it.
		    Release() ;
	    }


	    public	void SetProperty(CursorProps eCurProp, object Value) { }

	    public void GetProperty(CursorProps eCurProp, out object Value)
      {
        // No cursor properties exist, so every property reads as null.
        switch (eCurProp) 
        {
          default:
            Value = null;
            break;
      }
    }

	    public int GetRowsAffected(ref int lRowsAffected)
	    {
		    // Delegates to the command, which returns the count cached at Execute.
		    return m_objCommand.GetRowsAffected(ref lRowsAffected);
	    }

	    public	int Next()
	    {
          return DbExpressAccess.ISQLCursor_next(m_cursorID);
	    }


	    /// <summary>
	    /// Only stored procedures have further result sets: for other commands it returns 100
	    /// without asking the native layer. On success it wraps the next native cursor, records its
	    /// handle in the command's Cursors list and reports its column count.
	    /// </summary>
	    public	int GetNextResult(out ISQLCursor SQLCur, ref Int16 nResultCols)
	    {
		    SQLCur = null ;

		    if (m_objCommand.IsStoredProc == false)
		    { 
			    return (100); 
		    }
			
		    int iCursorID = -1;

        int lRetCode = DbExpressAccess.ISQLCommand_getNextCursor(m_objCommand.CommandHandle, &iCursorID) ;
		    if (lRetCode == 0 &&  iCursorID >= 0)
		    { 
			    DbExpressCursor cur = new DbExpressCursor(m_objCommand, iCursorID) ;
			    m_objCommand.Cursors.Add(iCursorID) ;
			    SQLCur = cur ;
			    Int16 uAt = DbxUtils.GetColumnCount(iCursorID);
			    nResultCols = uAt ;
		    }	
		 return (lRetCode) ;
	    }


	    /// <summary>
	    /// Does nothing for stored-procedure commands. Otherwise it frees the native cursor once,
	    /// marks the handle -1 and closes the owning command, which frees its parameter buffers.
	    /// </summary>
	    public	int Release()
	    {
		    int lRetCode = 0 ;

		    if (m_objCommand.IsStoredProc == false)
		    {
				    // it's stored ahead of time
			    if (m_cursorID >= 0)
			    {
				    m_objCommand.Cursors.Remove(m_cursorID) ;
				    lRetCode = DbExpressAccess.ISQLCursor_Release(m_cursorID) ;

				    m_cursorID = (-1) ;
			    }
			
			    // finally, close SQLCommand
			    if ( (m_objCommand != null) && (m_objCommand.IsStoredProc == false) )
			    {
				    m_objCommand.Close() ;
				    // After an explicit release the finalizer has no further work, so it is
				    // suppressed.
				    GC.SuppressFinalize(this) ;
			    }
		    }

		    return (lRetCode) ;
	    }

    /**
     *
     *getColumnCount
     *
     */
	    public short GetColumnCount() 
	    {
           return DbxUtils.GetColumnCount(m_cursorID);
    	}

	    /**
	     *
	     *getColumnName
	     *
	     */
	    public int GetColumnName(short uCol, ref string szColName) 
	    {
           return DbxUtils.GetColumnName(m_cursorID, uCol, ref szColName);
	    }

	    /**
	     * GETCOLUMNTYPENAME
	     */
	    public int GetColumnTypeName(short uCol, ref string szTypeName)
	    {
		      // Native column numbers start at 1, so column 0 is sent as 1.
		      uCol++;
          short uSubType;
          short uDbType;
          int lRetCode = DbExpressAccess.ISQLCursor_getColumnType(m_cursorID, uCol, &uDbType, &uSubType);

		      if (lRetCode == 0) 
		      { 
                szTypeName = DbxUtils.GetTypeNameFromDbxType(uDbType);
            }
         return (lRetCode);
    	}

	    /**
	     * GETCOLUMNTYPE
	     */
	    public	int GetColumnType(short uCol, ref short uType, ref short uSubType)
	    { 
            // use a temp value, in case uType is not Int16.
            short Type = 0;
            short SubType = 0;
            
            uCol++;

            int lRetCode = DbExpressAccess.ISQLCursor_getColumnType(m_cursorID, uCol, &Type, &SubType);

		    if (lRetCode == 0) 
		    { 
                BdpType rType = 0, rSubType = 0;
                // Converts the native type pair to BdpType values and returns them as shorts; the
                // outputs change only on success.
                DbxUtils.GetBdpDataType((DbxType)Type, (DbxSubtype)SubType, ref rType, ref rSubType);

			  uType = (short)rType;
			  uSubType = (short)rSubType;
		    }
		    return (lRetCode) ;
    	}

	    public int CursorHandle
	    {
		    // Reading this hands the handle over: it returns the current value and sets the field
		    // to -1. After that, this cursor's Release and getters no longer reach the native
		    // cursor.
		    get
		    {
			    int i = m_cursorID ;
			    m_cursorID = -1 ;
			    return i;
		    }
	    }

    	public	int GetColumnLength(Int16 uCol, ref int ulLength)
	    { 
		    uCol++ ;

		    int lRetCode = 0 ;
            int length = 0;
            lRetCode = DbExpressAccess.ISQLCursor_getColumnLength(m_cursorID, uCol, &length);

		    if (lRetCode == 0)
            ulLength = (int)length;
		    
		    return (lRetCode) ;
    	}

	    public int GetErrorMessage(ref StringBuilder ErrorMessage)
	    {
		    short ErrorSize;
		    int   lRetCode = 0 ;

		    if (m_cursorID >= 0)
		    {
                lRetCode = DbExpressAccess.ISQLCursor_getErrorMessageLen(m_cursorID, &ErrorSize);

			    if (lRetCode == 0)
			    {
				    ErrorMessage = new StringBuilder((int) ErrorSize) ;

                    lRetCode = DbExpressAccess.ISQLCursor_getErrorMessage(m_cursorID, ErrorMessage);
			    }
		    }

		    return lRetCode ;
	    }

      public int GetVarBytes(Int16 uColumn, ref byte[] buffer, ref int iInd, int iLength)
      {
        return(0);
      }


      /// <summary>
      /// Sets iInd to 1 for a null column and 0 otherwise; a cursor without a handle throws instead
      /// of returning a code.
      /// </summary>
      public	int GetIsNull(Int16 uColumn, ref int iInd)
      {
        iInd = 0;
        uColumn++;
        if (m_cursorID < 0)
          throw new BdpException(BdpResources.GetString("ParamOutOfRange"));

        bool isnull;
        int lRetCode = DbExpressAccess.ISQLCursor_isColumnNull(m_cursorID, uColumn, &isnull);

        if (lRetCode == 0)
        {
          if (isnull == true)
            iInd = 1;
        }
        return(lRetCode);
      }

      /// <summary>
      /// Blobs are not read: the size is always reported as 0 with the null indicator set.
      /// </summary>
      public	int GetBlobSize(Int16 uColumn, ref long lBlobSize, ref int iInd)
      {
        iInd = 1;
        lBlobSize = 0;
        return 0;
      }

      public	int GetBlob(Int16 uColumn, ref byte[] buffer, ref int iInd, int iLength)
      {
        iLength = 0;
        return 0;
      }

      public	int GetClob(Int16 uColumn, ref char[] buffer, ref int iInd, int iLength)
      {
        iLength = 0;
        return 0;
      }


      /// <summary>
      /// Always reports the byte as null and leaves Data unchanged.
      /// </summary>
      public	int GetByte(Int16 uColumn, ref byte Data, ref int iInd)
      {
        iInd = 1;
        return(0);
      }

      /// <summary>
      /// Checks for null first and reads the decimal only when the column has a value. On success
      /// the digits, using the system separator, are appended to the caller's builder rather than
      /// replacing its contents.
      /// </summary>
      public	int GetDecimalAsString(Int16 uCol, StringBuilder Data, ref int iInd)
      {
        // start off by getting the null status of the column.
        bool isnull = true;
        int lRetCode = DbExpressAccess.ISQLCursor_isColumnNull(m_cursorID, (short)(uCol + 1), &isnull);
        if (isnull == true)
        {
          iInd = 1;
        }
        else
        {
          // Not null because if it were, we would have returned an indicator = 1.
          char systemSeparator = (char)m_objCommand.SystemDecimalSeparator;
          StringBuilder sb = new StringBuilder(64);
          lRetCode = DbExpressAccess.ISQLCursor_getBcdAsString(m_cursorID, (short)(uCol + 1), sb, &isnull, (char)systemSeparator);

          if (lRetCode == 0)
          {
            iInd = 0;
            Data.Append(sb.ToString());
          }

        }

        return lRetCode;
      }

      public	int GetChar(Int16 uColumn, ref char Data, ref int iInd)
      {
        return(0);
      }

      /// <summary>
      /// Reads through DbxUtils with the 0-based column number unchanged and converts the boxed
      /// result; Data changes only on success.
      /// </summary>
      public	int GetShort(Int16 uColumn, ref Int16 Data, ref int iInd)
      {
        Object oData = Data;
        int lRetCode = DbxUtils.GetColumnValue(m_cursorID, uColumn, ref oData, ref iInd);
        if (lRetCode == 0)
          Data = Convert.ToInt16(oData);

        return lRetCode;

      }

      public int GetLong(Int16 uColumn, ref int Data, ref int iInd)
      {
        Object oData = Data;
        int lRetCode = DbxUtils.GetColumnValue(m_cursorID, uColumn, ref oData, ref iInd);
        if (lRetCode == 0)
          Data = Convert.ToInt32(oData);
        return lRetCode;
      }

    public	int GetInt64(Int16 uColumn, ref long Data, ref int iInd)
    { 
		    int lRetCode = 0 ;
		    return(lRetCode) ;
    }

    public	int GetGuid(Int16 uColumn, ref Guid Data, ref int iInd)
    {
		    int lRetCode = 0 ;
		    return(lRetCode) ;
    }



      public int GetDouble(Int16 uColumn, ref double Data, ref int iInd)
      {
        Object oData = Data;
        int lRetCode = DbxUtils.GetColumnValue(m_cursorID, uColumn, ref oData, ref iInd);
        if (lRetCode == 0)
          Data = Convert.ToDouble(oData);
        return lRetCode;
      }


      public	int GetFloat(Int16 uColumn, ref float Data, ref int iInd)
      {
        return(0);
      }

	    public int GetString(Int16 uColumn, ref StringBuilder Data, ref int iInd)
	    {
		    int lRetCode ;
        object oData = null;
        lRetCode = DbxUtils.GetColumnValue(m_cursorID, uColumn, ref oData, ref iInd);

        // A new builder is created only for a non-null value; null columns leave the caller's
        // builder in place.
        if (lRetCode == 0 && iInd == 0)
            Data = new StringBuilder(oData.ToString());

        return (lRetCode);
    }

	    public int GetString(Int16 uColumn, ref string Data, ref int iInd)
	    {
        int lRetCode ;
        Object oData = Data;
        lRetCode = DbxUtils.GetColumnValue(m_cursorID, uColumn, ref oData, ref iInd);

        if (lRetCode == 0 && iInd == 0)
            Data = Convert.ToString(oData);

        return (lRetCode);
  	}

      /// <summary>
      /// Reads a time, date or timestamp column into a DateTime, choosing the native getter from
      /// the column's logical type. Time-only values are placed on 0001-01-01 and date-only values
      /// at midnight. Fractions are dropped. An all-zero date is reported as null, and any other
      /// column type throws.
      /// </summary>
      public int GetTimeStamp(Int16 uColumn, ref System.DateTime Data, ref int iInd)
      {
        // Starts from 0001-01-01 so a null time or date leaves a valid default in v.
        BdpTimeStamp v = new BdpTimeStamp(1, 1, 1, 0, 0, 0, 0) ;
        
        int lRetCode = 0;
        short type, subtype;

        // get the datatype of the column.  This is important because dBase and
        // Paradox datasets don't appear to pass the right physical type
        lRetCode = DbxUtils.GetDbxType(m_cursorID, uColumn, out type, out subtype);

        if (lRetCode == 0)
        {
          bool isNull;
          switch ((DbxType)type)
          {
            case DbxType.fldTIME:
              ushort hour,min,sec,fraction;
              lRetCode = DbExpressAccess.ISQLCursor_getTime(m_cursorID, (short)(uColumn + 1), &hour, &min, &sec, &fraction, &isNull);
              if (lRetCode != 0 || isNull == true)
                break;
              v.year = 1;
              v.month = 1;
              v.day = 1;
              v.hour = (short)hour;
              v.minute = (short)min;
              v.second = (short)sec;
              v.fraction = (short)fraction;
              break;

            case DbxType.fldDATE:
              ushort month, day;
              short year;
              lRetCode = DbExpressAccess.ISQLCursor_getDate(m_cursorID, (short)(uColumn + 1), &month, &day, &year, &isNull);
              if (lRetCode != 0 || isNull == true)
                break;
              v.year = year;
              v.month = (short)month;
              v.day = (short)day;
              v.hour = 0;
              v.minute = 0;
              v.second = 0;
              v.fraction = 0;
              break;

            case DbxType.fldDATETIME:
              lRetCode = DbExpressAccess.ISQLCursor_getTimeStamp(m_cursorID, (short)(uColumn + 1), (void*)&v, &isNull);
              break;

            default:
              throw new System.Exception(BdpResources.GetString("InvalidDateOrTimeColumn"));
          }
          if (lRetCode == 0)
          {
            if (isNull == true || (v.year ==0 && v.month == 0 && v.day == 0))
            {
              iInd = 1;
            }
            else
            {
              iInd = 0;
              Data = new System.DateTime((int)v.year, (int)v.month, (int)v.day, 
                                          (int)v.hour, (int)v.minute, (int)v.second);
            }
          }
        }
        return (lRetCode);
      }

  }
}
