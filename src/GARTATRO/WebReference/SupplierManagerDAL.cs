#pragma warning disable 1591

namespace GARTATRO.WebReference {
    using System;
    using System.Web.Services;
    using System.Diagnostics;
    using System.Web.Services.Protocols;
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System.Data;
    
    
    /// <remarks/>
    public partial class SupplierManagerDAL : DataSet {
        public partial class S_QualityEvaluateDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Each column accessor returns a cached field set either by InitClass when the table
            /// is built or by InitVars after a clone or deserialization. The field is null if
            /// InitVars found no column with that name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FatalFlawsColumn {
                get {
                    return this.columnFatalFlaws;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QualifiedBatchColumn {
                get {
                    return this.columnQualifiedBatch;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalBatchColumn {
                get {
                    return this.columnTotalBatch;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn QualifiedCalColumn {
                get {
                    return this.columnQualifiedCal;
                }
            }
            
            /// <summary>
            /// BatchScore is a byte column that rejects DBNull, so a row must carry a value from 0
            /// to 255 here before it can be added.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn BatchScoreColumn {
                get {
                    return this.columnBatchScore;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FailureRealColumn {
                get {
                    return this.columnFailureReal;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn UsedRealColumn {
                get {
                    return this.columnUsedReal;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PPMCalColumn {
                get {
                    return this.columnPPMCal;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn PPMScoreColumn {
                get {
                    return this.columnPPMScore;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleDefectColumn {
                get {
                    return this.columnSampleDefect;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleCountColumn {
                get {
                    return this.columnSampleCount;
                }
            }
            
            /// <summary>
            /// Weight is the only string column outside the key; it is capped at 4 characters and,
            /// unlike the score columns, accepts DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn WeightColumn {
                get {
                    return this.columnWeight;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleCalColumn {
                get {
                    return this.columnSampleCal;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SampleScoreColumn {
                get {
                    return this.columnSampleScore;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FreezeCountColumn {
                get {
                    return this.columnFreezeCount;
                }
            }
            
            /// <summary>
            /// theOutput is an int column with no null restriction, so rows may leave it as DBNull.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn theOutputColumn {
                get {
                    return this.columntheOutput;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FreezeCalColumn {
                get {
                    return this.columnFreezeCal;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FreezeScoreColumn {
                get {
                    return this.columnFreezeScore;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StoppedTimeColumn {
                get {
                    return this.columnStoppedTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StoppedScoreColumn {
                get {
                    return this.columnStoppedScore;
                }
            }
            
            /// <summary>
            /// TotalScore is a byte column that rejects DBNull; a number outside 0–255 cannot be
            /// stored in it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalScoreColumn {
                get {
                    return this.columnTotalScore;
                }
            }
            
            /// <summary>
            /// EvaluateTime is a DateTime column with no null restriction.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EvaluateTimeColumn {
                get {
                    return this.columnEvaluateTime;
                }
            }
            
            /// <summary>
            /// Count reads the live row collection, so it includes rows added but not yet accepted
            /// and rows marked deleted but not yet removed.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// The cast always succeeds because NewRowFromBuilder creates every row as
            /// S_QualityEvaluateRow. An index outside 0 to Count − 1 throws from the row
            /// collection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SupplierManagerDAL.S_QualityEvaluateRow this[int index] {
                get {
                    return ((SupplierManagerDAL.S_QualityEvaluateRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Handlers are stored in a delegate field named after the event. Add and remove are
            /// synchronized so that subscribing from several threads does not lose handlers.
            /// </summary>
            public event S_QualityEvaluateRowChangeEventHandler S_QualityEvaluateRowChanging {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.S_QualityEvaluateRowChangingEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.S_QualityEvaluateRowChangingEvent -= value;
                }
            }
            
            /// <summary>
            /// Handlers run from OnRowChanged after the base RowChanged event, once a change to a
            /// row has been applied to the table.
            /// </summary>
            public event S_QualityEvaluateRowChangeEventHandler S_QualityEvaluateRowChanged {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.S_QualityEvaluateRowChangedEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.S_QualityEvaluateRowChangedEvent -= value;
                }
            }
            
            /// <summary>
            /// Handlers run from OnRowDeleting before a row is deleted; an exception thrown by a
            /// handler propagates out of the delete call.
            /// </summary>
            public event S_QualityEvaluateRowChangeEventHandler S_QualityEvaluateRowDeleting {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.S_QualityEvaluateRowDeletingEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.S_QualityEvaluateRowDeletingEvent -= value;
                }
            }
            
            /// <summary>
            /// Handlers run from OnRowDeleted after a row has been marked deleted or removed.
            /// </summary>
            public event S_QualityEvaluateRowChangeEventHandler S_QualityEvaluateRowDeleted {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.S_QualityEvaluateRowDeletedEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.S_QualityEvaluateRowDeletedEvent -= value;
                }
            }
            
            /// <summary>
            /// Rows.Add enforces the table's constraints on the way in. A duplicate (SupplierID,
            /// EYear, EMonth), a null key or score, or an over-long string throws, and the row is
            /// not added. A row that already belongs to a table is also rejected.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddS_QualityEvaluateRow(SupplierManagerDAL.S_QualityEvaluateRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Builds and adds a row in one call. The 25 arguments must follow the column order set
            /// by InitClass, because they are copied positionally through ItemArray.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SupplierManagerDAL.S_QualityEvaluateRow AddS_QualityEvaluateRow(string SupplierID, string EYear, string EMonth, bool FatalFlaws, int QualifiedBatch, int TotalBatch, int QualifiedCal, byte BatchScore, int FailureReal, int UsedReal, int PPMCal, byte PPMScore, int SampleDefect, int SampleCount, string Weight, int SampleCal, byte SampleScore, int FreezeCount, int theOutput, int FreezeCal, byte FreezeScore, int StoppedTime, byte StoppedScore, byte TotalScore, System.DateTime EvaluateTime) {
                // NewRow goes through NewRowFromBuilder, so the cast to the typed row holds. The
                // row stays detached until Rows.Add below.
                SupplierManagerDAL.S_QualityEvaluateRow rowS_QualityEvaluateRow = ((SupplierManagerDAL.S_QualityEvaluateRow)(this.NewRow()));
                // The array order mirrors the column order in InitClass: key first, then
                // FatalFlaws, the batch, PPM, sample, freeze and stopped measures, then the
                // totals. Swapping two int arguments would store them in the wrong columns without
                // any error.
                object[] columnValuesArray = new object[] {
                        SupplierID,
                        EYear,
                        EMonth,
                        FatalFlaws,
                        QualifiedBatch,
                        TotalBatch,
                        QualifiedCal,
                        BatchScore,
                        FailureReal,
                        UsedReal,
                        PPMCal,
                        PPMScore,
                        SampleDefect,
                        SampleCount,
                        Weight,
                        SampleCal,
                        SampleScore,
                        FreezeCount,
                        theOutput,
                        FreezeCal,
                        FreezeScore,
                        StoppedTime,
                        StoppedScore,
                        TotalScore,
                        EvaluateTime};
                // Assigning ItemArray converts each value to its column type. A SupplierID longer
                // than 20 characters, or an EYear longer than 4, is rejected, since MaxLength is
                // checked on assignment.
                rowS_QualityEvaluateRow.ItemArray = columnValuesArray;
                // Constraint checks run here. Adding a second row for supplier "S1", year "2020"
                // and month "01" violates Constraint1 and throws, leaving the table unchanged.
                this.Rows.Add(rowS_QualityEvaluateRow);
                return rowS_QualityEvaluateRow;
            }
            
            /// <summary>
            /// Rows.Find searches by the primary key that Constraint1 sets up in InitClass. The
            /// values must be given in key order (SupplierID, EYear, EMonth). The method returns
            /// null when no row matches.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SupplierManagerDAL.S_QualityEvaluateRow FindBySupplierIDEYearEMonth(string SupplierID, string EYear, string EMonth) {
                return ((SupplierManagerDAL.S_QualityEvaluateRow)(this.Rows.Find(new object[] {
                            SupplierID,
                            EYear,
                            EMonth})));
            }
            
            /// <summary>
            /// Enumerates the typed rows as plain objects, which lets the table be used directly in
            /// foreach and in data binding.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public virtual global::System.Collections.IEnumerator GetEnumerator() {
                return this.Rows.GetEnumerator();
            }
            
            /// <summary>
            /// base.Clone creates a fresh table through CreateInstance and copies the schema but no
            /// rows.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public override global::System.Data.DataTable Clone() {
                SupplierManagerDAL.S_QualityEvaluateDataTable cln = ((SupplierManagerDAL.S_QualityEvaluateDataTable)(base.Clone()));
                // The clone's cached column fields must point at its own columns, not this
                // table's. Without this call, typed accessors on the clone would return the wrong
                // or null columns.
                cln.InitVars();
                return cln;
            }
            
            /// <summary>
            /// Called by the base DataTable whenever it needs a new empty instance, such as in
            /// Clone or Copy, so those return this typed class rather than a plain DataTable.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataTable CreateInstance() {
                return new S_QualityEvaluateDataTable();
            }
            
            /// <summary>
            /// Re-binds every cached column field by name after a schema has been copied or
            /// deserialized. A name that is absent leaves its field null rather than throwing.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal void InitVars() {
                // The names looked up here must match those created in InitClass exactly, or the
                // typed accessor for that column silently becomes null.
                this.columnSupplierID = base.Columns["SupplierID"];
                this.columnEYear = base.Columns["EYear"];
                this.columnEMonth = base.Columns["EMonth"];
                this.columnFatalFlaws = base.Columns["FatalFlaws"];
                this.columnQualifiedBatch = base.Columns["QualifiedBatch"];
                this.columnTotalBatch = base.Columns["TotalBatch"];
                this.columnQualifiedCal = base.Columns["QualifiedCal"];
                this.columnBatchScore = base.Columns["BatchScore"];
                this.columnFailureReal = base.Columns["FailureReal"];
                this.columnUsedReal = base.Columns["UsedReal"];
                this.columnPPMCal = base.Columns["PPMCal"];
                this.columnPPMScore = base.Columns["PPMScore"];
                this.columnSampleDefect = base.Columns["SampleDefect"];
                this.columnSampleCount = base.Columns["SampleCount"];
                this.columnWeight = base.Columns["Weight"];
                this.columnSampleCal = base.Columns["SampleCal"];
                this.columnSampleScore = base.Columns["SampleScore"];
                this.columnFreezeCount = base.Columns["FreezeCount"];
                this.columntheOutput = base.Columns["theOutput"];
                this.columnFreezeCal = base.Columns["FreezeCal"];
                this.columnFreezeScore = base.Columns["FreezeScore"];
                this.columnStoppedTime = base.Columns["StoppedTime"];
                this.columnStoppedScore = base.Columns["StoppedScore"];
                this.columnTotalScore = base.Columns["TotalScore"];
                this.columnEvaluateTime = base.Columns["EvaluateTime"];
            }
            
            /// <summary>
            /// Builds the schema for a brand-new table. The order of the Columns.Add calls fixes
            /// the ItemArray layout that AddS_QualityEvaluateRow relies on.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            private void InitClass() {
                // Column names, types and order here are the contract for InitVars, for the
                // ItemArray in AddS_QualityEvaluateRow, and for the XML schema.
                this.columnSupplierID = new global::System.Data.DataColumn("SupplierID", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSupplierID);
                this.columnEYear = new global::System.Data.DataColumn("EYear", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEYear);
                this.columnEMonth = new global::System.Data.DataColumn("EMonth", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEMonth);
                this.columnFatalFlaws = new global::System.Data.DataColumn("FatalFlaws", typeof(bool), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFatalFlaws);
                this.columnQualifiedBatch = new global::System.Data.DataColumn("QualifiedBatch", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifiedBatch);
                this.columnTotalBatch = new global::System.Data.DataColumn("TotalBatch", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalBatch);
                this.columnQualifiedCal = new global::System.Data.DataColumn("QualifiedCal", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnQualifiedCal);
                this.columnBatchScore = new global::System.Data.DataColumn("BatchScore", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnBatchScore);
                this.columnFailureReal = new global::System.Data.DataColumn("FailureReal", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFailureReal);
                this.columnUsedReal = new global::System.Data.DataColumn("UsedReal", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnUsedReal);
                this.columnPPMCal = new global::System.Data.DataColumn("PPMCal", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPMCal);
                this.columnPPMScore = new global::System.Data.DataColumn("PPMScore", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnPPMScore);
                this.columnSampleDefect = new global::System.Data.DataColumn("SampleDefect", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleDefect);
                this.columnSampleCount = new global::System.Data.DataColumn("SampleCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleCount);
                this.columnWeight = new global::System.Data.DataColumn("Weight", typeof(string), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnWeight);
                this.columnSampleCal = new global::System.Data.DataColumn("SampleCal", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleCal);
                this.columnSampleScore = new global::System.Data.DataColumn("SampleScore", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnSampleScore);
                this.columnFreezeCount = new global::System.Data.DataColumn("FreezeCount", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFreezeCount);
                this.columntheOutput = new global::System.Data.DataColumn("theOutput", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columntheOutput);
                this.columnFreezeCal = new global::System.Data.DataColumn("FreezeCal", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFreezeCal);
                this.columnFreezeScore = new global::System.Data.DataColumn("FreezeScore", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnFreezeScore);
                this.columnStoppedTime = new global::System.Data.DataColumn("StoppedTime", typeof(int), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStoppedTime);
                this.columnStoppedScore = new global::System.Data.DataColumn("StoppedScore", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnStoppedScore);
                this.columnTotalScore = new global::System.Data.DataColumn("TotalScore", typeof(byte), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnTotalScore);
                this.columnEvaluateTime = new global::System.Data.DataColumn("EvaluateTime", typeof(global::System.DateTime), null, global::System.Data.MappingType.Element);
                base.Columns.Add(this.columnEvaluateTime);
                // The final true makes this unique constraint the table's primary key as well.
                // That enables Rows.Find in FindBySupplierIDEYearEMonth and rejects duplicate
                // (SupplierID, EYear, EMonth) triples.
                this.Constraints.Add(new global::System.Data.UniqueConstraint("Constraint1", new global::System.Data.DataColumn[] {
                                this.columnSupplierID,
                                this.columnEYear,
                                this.columnEMonth}, true));
                // Key columns reject DBNull and are length-capped: 20 characters for SupplierID
                // and 4 each for EYear and EMonth.
                this.columnSupplierID.AllowDBNull = false;
                this.columnSupplierID.MaxLength = 20;
                this.columnEYear.AllowDBNull = false;
                this.columnEYear.MaxLength = 4;
                this.columnEMonth.AllowDBNull = false;
                this.columnEMonth.MaxLength = 4;
                // Of the non-key columns, only FatalFlaws and the six byte score columns reject
                // DBNull. All the int counts and calculations, Weight and EvaluateTime accept it.
                this.columnFatalFlaws.AllowDBNull = false;
                this.columnBatchScore.AllowDBNull = false;
                this.columnPPMScore.AllowDBNull = false;
                // Weight only gets a length cap and stays nullable.
                this.columnWeight.MaxLength = 4;
                this.columnSampleScore.AllowDBNull = false;
                this.columnFreezeScore.AllowDBNull = false;
                this.columnStoppedScore.AllowDBNull = false;
                this.columnTotalScore.AllowDBNull = false;
            }
            
            /// <summary>
            /// Returns a detached typed row with every column DBNull. The key and score columns
            /// must be filled before the row is passed to AddS_QualityEvaluateRow, or the add
            /// throws.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public SupplierManagerDAL.S_QualityEvaluateRow NewS_QualityEvaluateRow() {
                return ((SupplierManagerDAL.S_QualityEvaluateRow)(this.NewRow()));
            }

            /// <summary>
            /// Every row the table creates passes through here, which is what keeps all rows of
            /// type S_QualityEvaluateRow.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Data.DataRow NewRowFromBuilder(global::System.Data.DataRowBuilder builder) {
                return new S_QualityEvaluateRow(builder);
            }
            
            /// <summary>
            /// Tells the base DataTable which row class this table uses.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override global::System.Type GetRowType() {
                return typeof(SupplierManagerDAL.S_QualityEvaluateRow);
            }
            
            /// <summary>
            /// The base call raises the standard RowChanged event first; the typed event follows
            /// with the same row and action.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanged(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanged(e);
                // With no subscribers the delegate field is null, so the check skips the call
                // instead of throwing.
                if ((this.S_QualityEvaluateRowChangedEvent != null)) {
                    this.S_QualityEvaluateRowChangedEvent(this, new S_QualityEvaluateRowChangeEvent(((SupplierManagerDAL.S_QualityEvaluateRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Runs before a change is applied. Because the base event fires first, a handler on
            /// either event can throw and stop the change before the typed handlers see it.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowChanging(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowChanging(e);
                if ((this.S_QualityEvaluateRowChangingEvent != null)) {
                    this.S_QualityEvaluateRowChangingEvent(this, new S_QualityEvaluateRowChangeEvent(((SupplierManagerDAL.S_QualityEvaluateRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// The base event fires first, then the typed Deleted event with the row cast to its
            /// typed class.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleted(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleted(e);
                if ((this.S_QualityEvaluateRowDeletedEvent != null)) {
                    this.S_QualityEvaluateRowDeletedEvent(this, new S_QualityEvaluateRowChangeEvent(((SupplierManagerDAL.S_QualityEvaluateRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// The base RowDeleting event fires first, then the typed Deleting event.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected override void OnRowDeleting(global::System.Data.DataRowChangeEventArgs e) {
                base.OnRowDeleting(e);
                if ((this.S_QualityEvaluateRowDeletingEvent != null)) {
                    this.S_QualityEvaluateRowDeletingEvent(this, new S_QualityEvaluateRowChangeEvent(((SupplierManagerDAL.S_QualityEvaluateRow)(e.Row)), e.Action));
                }
            }
            
            /// <summary>
            /// Rows.Remove deletes the row and accepts that deletion at once. Unlike row.Delete(),
            /// it leaves no pending deleted row for a later database update to act on.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void RemoveS_QualityEvaluateRow(SupplierManagerDAL.S_QualityEvaluateRow row) {
                this.Rows.Remove(row);
            }
            
            /// <summary>
            /// Provides the XML schema type for this table when it is serialized. The type is a
            /// sequence of any XML Schema content (0 or more) followed by any diffgram content (at
            /// least 1). It carries fixed attributes naming the dataset namespace and the table
            /// type.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public static global::System.Xml.Schema.XmlSchemaComplexType GetTypedTableSchema(global::System.Xml.Schema.XmlSchemaSet xs) {
                global::System.Xml.Schema.XmlSchemaComplexType type = new global::System.Xml.Schema.XmlSchemaComplexType();
                global::System.Xml.Schema.XmlSchemaSequence sequence = new global::System.Xml.Schema.XmlSchemaSequence();
                // A throwaway dataset instance supplies the namespace and the serializable schema;
                // it holds no data.
                SupplierManagerDAL ds = new SupplierManagerDAL();
                global::System.Xml.Schema.XmlSchemaAny any1 = new global::System.Xml.Schema.XmlSchemaAny();
                // This first wildcard allows zero to unbounded elements from the XML Schema
                // namespace, which is where an inline schema is written.
                any1.Namespace = "http://www.w3.org/2001/XMLSchema";
                any1.MinOccurs = new decimal(0);
                any1.MaxOccurs = decimal.MaxValue;
                any1.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any1);
                global::System.Xml.Schema.XmlSchemaAny any2 = new global::System.Xml.Schema.XmlSchemaAny();
                // The second wildcard must appear at least once and takes the diffgram that
                // carries the rows.
                any2.Namespace = "urn:schemas-microsoft-com:xml-diffgram-v1";
                any2.MinOccurs = new decimal(1);
                any2.ProcessContents = global::System.Xml.Schema.XmlSchemaContentProcessing.Lax;
                sequence.Items.Add(any2);
                global::System.Xml.Schema.XmlSchemaAttribute attribute1 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute1.Name = "namespace";
                // Fixing the attribute to the dataset namespace lets a reader match the XML back
                // to this dataset's schema.
                attribute1.FixedValue = ds.Namespace;
                type.Attributes.Add(attribute1);
                global::System.Xml.Schema.XmlSchemaAttribute attribute2 = new global::System.Xml.Schema.XmlSchemaAttribute();
                attribute2.Name = "tableTypeName";
                attribute2.FixedValue = "S_QualityEvaluateDataTable";
                type.Attributes.Add(attribute2);
                type.Particle = sequence;
                // The dataset schema is added to the set once; if an identical schema is already
                // there, the type is returned without adding it again.
                global::System.Xml.Schema.XmlSchema dsSchema = ds.GetSchemaSerializable();
                // Only schemas with the same target namespace can be duplicates, so the
                // byte-by-byte comparison runs only when one is present.
                if (xs.Contains(dsSchema.TargetNamespace)) {
                    global::System.IO.MemoryStream s1 = new global::System.IO.MemoryStream();
                    global::System.IO.MemoryStream s2 = new global::System.IO.MemoryStream();
                    try {
                        global::System.Xml.Schema.XmlSchema schema = null;
                        // The dataset schema is written to s1 once; each candidate schema is
                        // written to s2 in turn and compared with it.
                        dsSchema.Write(s1);
                        for (global::System.Collections.IEnumerator schemas = xs.Schemas(dsSchema.TargetNamespace).GetEnumerator(); schemas.MoveNext(); ) {
                            schema = ((global::System.Xml.Schema.XmlSchema)(schemas.Current));
                            // s2 is reused, so it is truncated before each candidate is written
                            // into it.
                            s2.SetLength(0);
                            schema.Write(s2);
                            // Schemas of different byte length cannot be identical, so only equal
                            // lengths go on to the byte comparison.
                            if ((s1.Length == s2.Length)) {
                                s1.Position = 0;
                                s2.Position = 0;
                                // Reads both streams in step while the bytes match. For two 5-byte
                                // streams that differ at index 2, reads at 0 and 1 match and the
                                // read at 2 fails, leaving s1.Position at 3. Since 3 ≠ 5, the next
                                // candidate is tried.
                                for (; ((s1.Position != s1.Length) 
                                            && (s1.ReadByte() == s2.ReadByte())); ) {
                                    ;
                                }
                                // Position equal to Length means every byte matched, so the schema
                                // is already in the set.
                                if ((s1.Position == s1.Length)) {
                                    return type;
                                }
                            }
                        }
                    }
                    finally {
                        // Both memory streams are closed on every exit path, including the early
                        // return.
                        if ((s1 != null)) {
                            s1.Close();
                        }
                        if ((s2 != null)) {
                            s2.Close();
                        }
                    }
                }
                // Reached when no identical schema was found. A non-identical schema with the same
                // target namespace may still be in the set alongside this one.
                xs.Add(dsSchema);
                return type;
            }
        }
        
        /// <remarks/>
        [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Data.Design.TypedDataSetGenerator", "2.0.0.0")]
        [global::System.Serializable()]
        [global::System.Xml.Serialization.XmlSchemaProviderAttribute("GetTypedTableSchema")]
        public partial class S_DeliveryEvaluateDataTable : global::System.Data.DataTable, global::System.Collections.IEnumerable {
            
            /// <summary>
            /// Cached column objects for the delivery table, filled by InitClass when the table is
            /// built or by InitVars after deserialization. The typed accessors below return them.
            /// </summary>
            private global::System.Data.DataColumn columnSupplierID;
            
            private global::System.Data.DataColumn columnEYear;
            
            private global::System.Data.DataColumn columnEQuarter;
            
            private global::System.Data.DataColumn columnFatalFlaws;
            
            private global::System.Data.DataColumn columnDeliveryOnTime;
            
            private global::System.Data.DataColumn columnOnTimeScore;
            
            private global::System.Data.DataColumn columnStoppedTime;
            
            private global::System.Data.DataColumn columnStoppedScore;
            
            private global::System.Data.DataColumn columnCooperation;
            
            private global::System.Data.DataColumn columnCooperationScore;
            
            private global::System.Data.DataColumn columnTotalScore;
            
            private global::System.Data.DataColumn columnEvaluateTime;

            /// <summary>
            /// Backing delegates for the four typed row events. Each is null until a handler
            /// subscribes.
            /// </summary>
            private S_DeliveryEvaluateRowChangeEventHandler S_DeliveryEvaluateRowChangingEvent;

            private S_DeliveryEvaluateRowChangeEventHandler S_DeliveryEvaluateRowChangedEvent;

            private S_DeliveryEvaluateRowChangeEventHandler S_DeliveryEvaluateRowDeletingEvent;

            private S_DeliveryEvaluateRowChangeEventHandler S_DeliveryEvaluateRowDeletedEvent;
            
            /// <summary>
            /// Starts a new, empty delivery table named "S_DeliveryEvaluate".
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public S_DeliveryEvaluateDataTable() {
                this.TableName = "S_DeliveryEvaluate";
                // BeginInit and EndInit bracket InitClass, so the columns and constraints it sets
                // up are completed as one initialization.
                this.BeginInit();
                this.InitClass();
                this.EndInit();
            }
            
            /// <summary>
            /// Copies only table-level settings from an existing table, not its columns or rows.
            /// The source table must belong to a DataSet, because its DataSet is read for each
            /// comparison.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            internal S_DeliveryEvaluateDataTable(global::System.Data.DataTable table) {
                this.TableName = table.TableName;
                // CaseSensitive, Locale and Namespace are copied only when the source table
                // overrides its dataset's value. Otherwise the new table keeps inheriting these
                // settings from whichever dataset it joins.
                if ((table.CaseSensitive != table.DataSet.CaseSensitive)) {
                    this.CaseSensitive = table.CaseSensitive;
                }
                // Locales are compared by their string names, so two culture objects with the same
                // name count as equal.
                if ((table.Locale.ToString() != table.DataSet.Locale.ToString())) {
                    this.Locale = table.Locale;
                }
                if ((table.Namespace != table.DataSet.Namespace)) {
                    this.Namespace = table.Namespace;
                }
                // Prefix and MinimumCapacity are copied unconditionally.
                this.Prefix = table.Prefix;
                this.MinimumCapacity = table.MinimumCapacity;
            }
            
            /// <summary>
            /// Deserialization constructor: the base restores schema and data, then the column
            /// fields are re-bound by name.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            protected S_DeliveryEvaluateDataTable(global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context) : 
                    base(info, context) {
                // Without this call, every typed column accessor on a deserialized table would
                // return null.
                this.InitVars();
            }
            
            /// <summary>
            /// SupplierIDColumn returns its cached field and is null if InitVars found no
            /// "SupplierID" column.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn SupplierIDColumn {
                get {
                    return this.columnSupplierID;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EYearColumn {
                get {
                    return this.columnEYear;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EQuarterColumn {
                get {
                    return this.columnEQuarter;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn FatalFlawsColumn {
                get {
                    return this.columnFatalFlaws;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn DeliveryOnTimeColumn {
                get {
                    return this.columnDeliveryOnTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn OnTimeScoreColumn {
                get {
                    return this.columnOnTimeScore;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StoppedTimeColumn {
                get {
                    return this.columnStoppedTime;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn StoppedScoreColumn {
                get {
                    return this.columnStoppedScore;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CooperationColumn {
                get {
                    return this.columnCooperation;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn CooperationScoreColumn {
                get {
                    return this.columnCooperationScore;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn TotalScoreColumn {
                get {
                    return this.columnTotalScore;
                }
            }
            
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public global::System.Data.DataColumn EvaluateTimeColumn {
                get {
                    return this.columnEvaluateTime;
                }
            }
            
            /// <summary>
            /// Counts rows in the live collection, including ones added or marked deleted but not
            /// yet accepted.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            [global::System.ComponentModel.Browsable(false)]
            public int Count {
                get {
                    return this.Rows.Count;
                }
            }
            
            /// <summary>
            /// The cast assumes every row is an S_DeliveryEvaluateRow; an out-of-range index throws
            /// from the row collection.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public S_DeliveryEvaluateRow this[int index] {
                get {
                    return ((S_DeliveryEvaluateRow)(this.Rows[index]));
                }
            }
            
            /// <summary>
            /// Each typed delivery event uses synchronized add and remove on its own delegate
            /// field, matching the quality table's events.
            /// </summary>
            public event S_DeliveryEvaluateRowChangeEventHandler S_DeliveryEvaluateRowChanging {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.S_DeliveryEvaluateRowChangingEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.S_DeliveryEvaluateRowChangingEvent -= value;
                }
            }
            
            public event S_DeliveryEvaluateRowChangeEventHandler S_DeliveryEvaluateRowChanged {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.S_DeliveryEvaluateRowChangedEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.S_DeliveryEvaluateRowChangedEvent -= value;
                }
            }
            
            public event S_DeliveryEvaluateRowChangeEventHandler S_DeliveryEvaluateRowDeleting {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.S_DeliveryEvaluateRowDeletingEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.S_DeliveryEvaluateRowDeletingEvent -= value;
                }
            }
            
            public event S_DeliveryEvaluateRowChangeEventHandler S_DeliveryEvaluateRowDeleted {
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                add {
                    this.S_DeliveryEvaluateRowDeletedEvent += value;
                }
                [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
                [global::System.Runtime.CompilerServices.MethodImplAttribute(global::System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
                remove {
                    this.S_DeliveryEvaluateRowDeletedEvent -= value;
                }
            }
            
            /// <summary>
            /// Rows.Add enforces this table's constraints and throws without adding if the row
            /// breaks them or already belongs to a table.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public void AddS_DeliveryEvaluateRow(S_DeliveryEvaluateRow row) {
                this.Rows.Add(row);
            }
            
            /// <summary>
            /// Builds and adds a delivery row whose SupplierID is taken from the given quality row.
            /// EYear and EQuarter come from the arguments, not from that row.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public S_DeliveryEvaluateRow AddS_DeliveryEvaluateRow(S_QualityEvaluateRow parentS_QualityEvaluateRowByS_QualityEvaluate_S_DeliveryEvaluate, string EYear, string EQuarter, bool FatalFlaws, int DeliveryOnTime, int OnTimeScore, int StoppedTime, int StoppedScore, string Cooperation, int CooperationScore, int TotalScore, System.DateTime EvaluateTime) {
                S_DeliveryEvaluateRow rowS_DeliveryEvaluateRow = ((S_DeliveryEvaluateRow)(this.NewRow()));
                // SupplierID starts as null and is filled from the parent row below. The remaining
                // values must follow this table's column order.
                object[] columnValuesArray = new object[] {
                        null,
                        EYear,
                        EQuarter,
                        FatalFlaws,
                        DeliveryOnTime,
                        OnTimeScore,
                        StoppedTime,
                        StoppedScore,
                        Cooperation,
                        CooperationScore,
                        TotalScore,
                        EvaluateTime};
                // Only the parent's first column is copied, which in the quality table's InitClass
                // is SupplierID. With no parent, the supplier value stays null.
                if ((parentS_QualityEvaluateRowByS_QualityEvaluate_S_DeliveryEvaluate != null)) {
                    columnValuesArray[0] = parentS_QualityEvaluateRowByS_QualityEvaluate_S_DeliveryEvaluate[0];
                }
                // ItemArray converts each value to its column type. Rows.Add then applies this
                // table's constraints, throwing if any are violated.
                rowS_DeliveryEvaluateRow.ItemArray = columnValuesArray;
                this.Rows.Add(rowS_DeliveryEvaluateRow);
                return rowS_DeliveryEvaluateRow;
            }
            
            /// <summary>
            /// Rows.Find searches this table's primary key with the values in order (SupplierID,
            /// EYear, EQuarter). It returns null when no row matches and throws if the table has no
            /// primary key.
            /// </summary>
            [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
            public S_DeliveryEvaluateRow FindBySupplierIDEYearEQuarter(string SupplierID, string EYear, string EQuarter) {
                return ((S_DeliveryEvaluateRow)(this.Rows.Find(new object[] {
                            SupplierID,
                            EYear,
                            EQuarter})));
            }
        }
    }
}

#pragma warning restore 1591
