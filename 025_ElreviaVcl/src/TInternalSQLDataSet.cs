/*
 * Republishes inherited TCustomSQLDataSet members as browsable properties whose accessors read and
 * write the base unchanged: command text and type, data source, metadata flag, blob size limit,
 * parameter checking, parameters and sort field names. It also adds two constructors that pass
 * their arguments straight to the base. The class keeps no state of its own and adds visibility,
 * not behaviour. A static constructor makes sure the SimpleDS unit's type initializer has run
 * before the class is used.
 */
namespace Elrevia.Vcl
{
   using System;
   using ZaldeTix;
   using Elrevia.Vcl.Units;
   using Elrevia.Delphi;
   using System.ComponentModel;
   using System.Runtime.InteropServices;
   using System.Runtime.CompilerServices;
   using Elrevia.Vcl;
   #region

   /**
    * TInternalSQLDataSet class 
    */
   [TUnitName("Elrevia.Vcl.SimpleDS")]
   public class TInternalSQLDataSet : TCustomSQLDataSet
   {
      /// <summary>
      /// Each property below hides the base member of the same name and is marked Browsable(true)
      /// so property grids list it. The __unitResult local only holds the base value before it is
      /// returned, so reads and writes behave exactly as they do on the base.
      /// </summary>
      [Browsable( true )]
      public String CommandText 
      { 
         get
         {
            string __unitResult = base.CommandText;
            return __unitResult;
         }

         [param: In]
         set
         { 
            base.CommandText = value; 
         }
      }

      [DefaultValue( (short) 1 )]
      [Browsable( true )]
      public TSQLCommandType CommandType 
      { 
         get
         {
            TSQLCommandType __unitResult = base.CommandType;
            return __unitResult;
         }

         [param: In]
         set
         { 
            base.CommandType = value; 
         }
      }

      [Browsable( true )]
      public TDataSource DataSource 
      { 
         get
         {
            TDataSource __unitResult = base.DataSource;
            return __unitResult;
         }

         set
         { 
            base.DataSource = value; 
         }
      }

      [Browsable( true )]
      [DefaultValue( (short) 0 )]
      public bool GetMetadata 
      { 
         get
         {
            bool __unitResult = base.GetMetadata;
            return __unitResult;
         }

         set
         { 
            base.GetMetadata = value; 
         }
      }

      [Browsable( true )]
      [DefaultValue( 0 )]
      public System.Int32 MaxBlobSize 
      { 
         get
         {
            int __unitResult = base.MaxBlobSize;
            return __unitResult;
         }

         set
         { 
            base.MaxBlobSize = value; 
         }
      }

      [DefaultValue( (short) -1 )]
      [Browsable( true )]
      public bool ParamCheck 
      { 
         get
         {
            bool __unitResult = base.ParamCheck;
            return __unitResult;
         }

         set
         { 
            base.ParamCheck = value; 
         }
      }

      [Browsable( true )]
      public TParams Params 
      { 
         get
         {
            TParams __unitResult = base.Params;
            return __unitResult;
         }

         [param: In]
         set
         { 
            base.Params = value; 
         }
      }

      [Browsable( true )]
      public String SortFieldNames 
      { 
         get
         {
            string __unitResult = base.SortFieldNames;
            return __unitResult;
         }

         set
         { 
            base.SortFieldNames = value; 
         }
      }


      public TInternalSQLDataSet( System.ComponentModel.Component AOwner )
         : base(AOwner)
      {
      }


      /// <summary>
      /// Passes the reader and the ownership flag unchanged to the base constructor; this class
      /// adds no handling of either.
      /// </summary>
      public TInternalSQLDataSet( System.ComponentModel.Component AOwner, 
         TDBXReader DBXReader, bool AOwnsInstance )
         : base(AOwner,DBXReader,AOwnsInstance)
      {
      }


      /// <summary>
      /// RunClassConstructor runs the SimpleDS unit class's type initializer if it has not run yet,
      /// so whatever that initializer sets up exists before any TInternalSQLDataSet member is used.
      /// </summary>
      static TInternalSQLDataSet()
      {
         RuntimeHelpers.RunClassConstructor(typeof(Elrevia.Vcl.Units.SimpleDS).TypeHandle);
      }
   }
   #endregion

}
