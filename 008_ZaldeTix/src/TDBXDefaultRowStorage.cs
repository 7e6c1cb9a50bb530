/*
 * Supplies a row storage whose plain typed getters and setters, null tests, column members and
 * metadata members throw an exception carrying the resource string keyed SUnsupportedOperation, so
 * a subclass must override whichever of them it needs. A few members are built on top of those
 * overridable ones. The default-value getters ask IsNull first and then call the plain getter, and
 * the GetAs getters forward to the plain getter. CopyTo reads this row through IsNull and the
 * GetAs getters and writes through the target's setters, EqualTo compares through GetObject, and
 * CopyColumns works from the Columns property alone.
 */
namespace ZaldeTix {
    using Elrevia.Delphi;
    /// <summary>
    /// Marked with the unit name ZaldeTix.DBXTableStorage, the same name carried by both table
    /// storage classes; the static constructor at the end ties this class to the class constructor
    /// of that unit's type.
    /// </summary>
    [Elrevia.Delphi.TUnitNameAttribute("ZaldeTix.DBXTableStorage")]
    public class TDBXDefaultRowStorage : TDBXRowStorage {
        /// <summary>
        /// Builds a new array of the same length as Columns, each slot holding a descriptor made by
        /// the TDBXColumnDescriptor constructor from the matching source descriptor, so replacing
        /// slots in the returned array does not touch Columns. For example, three columns give an
        /// array of length 3.
        /// </summary>
        public override TDBXColumnDescriptor[] CopyColumns() {
            TDBXColumnDescriptor[] sourceColumns = Columns;
            // A null column array counts as zero columns, so the result is an empty array rather
            // than null and the loop below runs no times.
            int count = sourceColumns != null ? sourceColumns.Length : 0;
            TDBXColumnDescriptor[] result = new TDBXColumnDescriptor[count];
            for (int index = 0; index < count; index++) {
                result[index] = new TDBXColumnDescriptor(sourceColumns[index]);
            }
            return result;
        }
        
        /// <summary>
        /// Lookup of an ordinal by column name is not provided at this level; every call throws,
        /// whatever the name.
        /// </summary>
        public override int FindOrdinal([System.Runtime.InteropServices.In] string ColumnName) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        /// <summary>
        /// Copies one value from this row's Ordinal into Target's TargetOrdinal. A null source
        /// value becomes SetNull on the target. Otherwise the target column's type code, not this
        /// row's, picks the getter and setter pair, and the value is read through the GetAs getter,
        /// which a subclass may override to convert from the type it stores.
        /// </summary>
        public override void CopyTo([System.Runtime.InteropServices.In] int Ordinal, [System.Runtime.InteropServices.In] TDBXRowStorage Target, [System.Runtime.InteropServices.In] int TargetOrdinal) {
            // Null is handled before the type switch, so a null value never reaches a typed getter
            // and is copied whatever the target column type, even one the switch below would
            // reject.
            if (IsNull(Ordinal)) {
                Target.SetNull(TargetOrdinal);
            }
            else {
                // Indexes Target.Columns with TargetOrdinal, so the target must have a column
                // descriptor at that position. Example: a target column whose ColumnType is 6
                // takes GetAsInt32 from this row and SetInt32 on the target.
                switch (Target.Columns[TargetOrdinal].ColumnType) {
                    case 4:
                        Target.SetBoolean(TargetOrdinal, GetAsBoolean(Ordinal));
                        break;
                    case 5:
                        Target.SetInt16(TargetOrdinal, GetAsInt16(Ordinal));
                        break;
                    case 6:
                        Target.SetInt32(TargetOrdinal, GetAsInt32(Ordinal));
                        break;
                    case 18:
                        Target.SetInt64(TargetOrdinal, GetAsInt64(Ordinal));
                        break;
                    case 26:
                        Target.SetString(TargetOrdinal, GetAsString(Ordinal));
                        break;
                    // Every type code outside the five cases above throws the same
                    // unsupported-operation exception, so a non-null value bound for such a column
                    // is not copied.
                    default:
                        throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
                }
            }
        }
        
        /// <summary>
        /// Nullness on this side is decided by GetObject returning null rather than by IsNull,
        /// while the target side uses IsNull. A null here equals a target that reports null, and a
        /// non-null value is passed with the target's GetObject result to
        /// DBXPlatformUtil.ObjectEquals.
        /// </summary>
        public override bool EqualTo([System.Runtime.InteropServices.In] int Ordinal, [System.Runtime.InteropServices.In] TDBXRowStorage Target, [System.Runtime.InteropServices.In] int TargetOrdinal) {
            object value = GetObject(Ordinal);
            bool result;
            // Example: this value null and target null gives true; this value null and target
            // holding 5 gives false, without calling GetObject on the target.
            if (value == null) {
                result = Target.IsNull(TargetOrdinal);
            }
            else {
                result = ZaldeTix.Units.DBXPlatformUtil.ObjectEquals(value, Target.GetObject(TargetOrdinal));
            }
            return result;
        }
        
        /// <summary>
        /// Plain typed getters like this one throw here; the default-value and GetAs forms for the
        /// same type call it, so overriding this one method makes both of them work in a subclass.
        /// </summary>
        public override byte GetByte(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        /// <summary>
        /// Returns DefaultValue when IsNull reports null and only otherwise calls GetByte, so a
        /// subclass's GetByte is not reached for a null column through this path. Every
        /// default-value getter below follows the same pattern.
        /// </summary>
        public override byte GetByte(int Ordinal, byte DefaultValue) {
            byte result;
            if (IsNull(Ordinal)) {
                result = DefaultValue;
            }
            else {
                result = GetByte(Ordinal);
            }
            return result;
        }
        
        /// <summary>
        /// GetAs getters forward to the plain getter without converting anything at this level.
        /// </summary>
        public override byte GetAsByte(int Ordinal) {
            byte result = GetByte(Ordinal);
            return result;
        }
        
        /// <summary>
        /// Setters throw at this level. CopyTo ends in a setter or SetNull on its target, so a
        /// target of this class rejects every copy, null or not.
        /// </summary>
        public override void SetByte(int Ordinal, byte Value) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        /// <summary>
        /// Returns short rather than byte, and the default-value and GetAs forms below keep that
        /// type.
        /// </summary>
        public override short GetUnsignedByte(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override short GetUnsignedByte(int Ordinal, short DefaultValue) {
            short result;
            if (IsNull(Ordinal)) {
                result = DefaultValue;
            }
            else {
                result = GetUnsignedByte(Ordinal);
            }
            return result;
        }
        
        public override short GetAsUnsignedByte(int Ordinal) {
            short result = GetUnsignedByte(Ordinal);
            return result;
        }
        
        public override void SetUnsignedByte(int Ordinal, short Value) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override short GetInt16(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override short GetInt16(int Ordinal, short DefaultValue) {
            short result;
            if (IsNull(Ordinal)) {
                result = DefaultValue;
            }
            else {
                result = GetInt16(Ordinal);
            }
            return result;
        }
        
        /// <summary>
        /// CopyTo calls this when the target column's type code is 5.
        /// </summary>
        public override short GetAsInt16(int Ordinal) {
            short result = GetInt16(Ordinal);
            return result;
        }
        
        public override void SetInt16(int Ordinal, short Value) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override int GetInt32(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override int GetInt32(int Ordinal, int DefaultValue) {
            int result;
            if (IsNull(Ordinal)) {
                result = DefaultValue;
            }
            else {
                result = GetInt32(Ordinal);
            }
            return result;
        }
        
        /// <summary>
        /// CopyTo calls this when the target column's type code is 6.
        /// </summary>
        public override int GetAsInt32(int Ordinal) {
            int result = GetInt32(Ordinal);
            return result;
        }
        
        public override void SetInt32(int Ordinal, int Value) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override long GetInt64(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override long GetInt64(int Ordinal, long DefaultValue) {
            long result;
            if (IsNull(Ordinal)) {
                result = DefaultValue;
            }
            else {
                result = GetInt64(Ordinal);
            }
            return result;
        }
        
        /// <summary>
        /// CopyTo calls this when the target column's type code is 18.
        /// </summary>
        public override long GetAsInt64(int Ordinal) {
            long result = GetInt64(Ordinal);
            return result;
        }
        
        public override void SetInt64(int Ordinal, long Value) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override bool GetBoolean(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override bool GetBoolean(int Ordinal, bool DefaultValue) {
            bool result;
            if (IsNull(Ordinal)) {
                result = DefaultValue;
            }
            else {
                result = GetBoolean(Ordinal);
            }
            return result;
        }
        
        /// <summary>
        /// CopyTo calls this when the target column's type code is 4.
        /// </summary>
        public override bool GetAsBoolean(int Ordinal) {
            bool result = GetBoolean(Ordinal);
            return result;
        }
        
        public override void SetBoolean(int Ordinal, bool Value) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override float GetFloat(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override float GetFloat(int Ordinal, float DefaultValue) {
            float result;
            if (IsNull(Ordinal)) {
                result = DefaultValue;
            }
            else {
                result = GetFloat(Ordinal);
            }
            return result;
        }
        
        public override float GetAsFloat(int Ordinal) {
            float result = GetFloat(Ordinal);
            return result;
        }
        
        public override void SetFloat(int Ordinal, float Value) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override double GetDouble(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override double GetDouble(int Ordinal, double DefaultValue) {
            double result;
            if (IsNull(Ordinal)) {
                result = DefaultValue;
            }
            else {
                result = GetDouble(Ordinal);
            }
            return result;
        }
        
        public override double GetAsDouble(int Ordinal) {
            double result = GetDouble(Ordinal);
            return result;
        }
        
        public override void SetDouble(int Ordinal, double Value) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override string GetString(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        /// <summary>
        /// DefaultValue is returned as is, so passing null makes a null column read as null.
        /// </summary>
        public override string GetString(int Ordinal, [System.Runtime.InteropServices.In] string DefaultValue) {
            string result;
            if (IsNull(Ordinal)) {
                result = DefaultValue;
            }
            else {
                result = GetString(Ordinal);
            }
            return result;
        }
        
        /// <summary>
        /// CopyTo calls this when the target column's type code is 26.
        /// </summary>
        public override string GetAsString(int Ordinal) {
            string result = GetString(Ordinal);
            return result;
        }
        
        public override void SetString(int Ordinal, [System.Runtime.InteropServices.In] string Value) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        /// <summary>
        /// Decimal values travel as object here, in the default-value and GetAs forms, and in
        /// SetDecimal, with no type check at this level.
        /// </summary>
        public override object GetDecimal(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override object GetDecimal(int Ordinal, object DefaultValue) {
            object result;
            if (IsNull(Ordinal)) {
                result = DefaultValue;
            }
            else {
                result = GetDecimal(Ordinal);
            }
            return result;
        }
        
        public override object GetAsDecimal(int Ordinal) {
            object result = GetDecimal(Ordinal);
            return result;
        }
        
        public override void SetDecimal(int Ordinal, object Value) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        /// <summary>
        /// Timestamp, stream and byte-array values have only the plain and GetAs getters here; none
        /// of them has an overload taking a default value.
        /// </summary>
        public override object GetTimestamp(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override object GetAsTimestamp(int Ordinal) {
            object result = GetTimestamp(Ordinal);
            return result;
        }
        
        public override void SetTimestamp(int Ordinal, object Value) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override object GetStream(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override object GetAsStream(int Ordinal) {
            object result = GetStream(Ordinal);
            return result;
        }
        
        public override void SetStream(int Ordinal, object Value) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override byte[] GetByteArray(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override byte[] GetAsByteArray(int Ordinal) {
            byte[] result = GetByteArray(Ordinal);
            return result;
        }
        
        public override void SetByteArray(int Ordinal, byte[] Value) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        /// <summary>
        /// EqualTo reads both sides through this method, so it throws here until a subclass
        /// overrides it; EqualTo treats a null return as a null column.
        /// </summary>
        public override object GetObject(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        /// <summary>
        /// Unlike EqualTo, this form decides nullness through IsNull before calling GetObject.
        /// </summary>
        public override object GetObject(int Ordinal, object DefaultValue) {
            object result;
            if (IsNull(Ordinal)) {
                result = DefaultValue;
            }
            else {
                result = GetObject(Ordinal);
            }
            return result;
        }
        
        public override void SetObject(int Ordinal, object Value) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        /// <summary>
        /// Every default-value getter and CopyTo ask this method first, so in this class all of
        /// them throw before any typed getter is reached.
        /// </summary>
        public override bool IsNull(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        /// <summary>
        /// CopyTo calls this on the target when the source value is null.
        /// </summary>
        public override void SetNull(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        /// <summary>
        /// Assigned and unassigned nulls have separate tests here and separate protected setters
        /// further down, and each of them throws at this level.
        /// </summary>
        public override bool IsAssignedNull(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        public override bool IsUnassignedNull(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        /// <summary>
        /// Column descriptors are neither returned nor stored at this level; both GetColumns and
        /// SetColumns throw.
        /// </summary>
        protected internal override TDBXColumnDescriptor[] GetColumns() {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        protected internal override void SetColumns([System.Runtime.InteropServices.In] TDBXColumnDescriptor[] Columns) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        /// <summary>
        /// The metadata collection name and index and the original row are not provided here
        /// either; each of these getters throws.
        /// </summary>
        protected internal override string GetMetaDataCollectionName() {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        protected internal override int GetMetaDataCollectionIndex() {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        protected internal override TDBXRowStorage GetOriginalRow() {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        protected internal override void SetAssignedNull(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        protected internal override void SetUnassignedNull(int Ordinal) {
            throw new System.Exception(Elrevia.Delphi.Units.System.LoadResString(typeof(ZaldeTix.Units.DBXPlatformUtil), "ZaldeTix.DBXPlatformUtil:SUnsupportedOperation"));
        }
        
        /// <summary>
        /// RunClassConstructor makes the runtime run the static initializer of the
        /// ZaldeTix.Units.DBXTableStorage type before this class is used. The runtime runs a type's
        /// static initializer at most once, so the same call in the table storage classes does not
        /// repeat it.
        /// </summary>
        static TDBXDefaultRowStorage() {
            System.Runtime.CompilerServices.RuntimeHelpers.RunClassConstructor(typeof(ZaldeTix.Units.DBXTableStorage).TypeHandle);
        }
        
        public TDBXDefaultRowStorage() {
        }
    }
}
